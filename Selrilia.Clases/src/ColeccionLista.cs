/*
 * Keeps a bindable list of Coleccion objects that can be sorted in place by any property and
 * searched by ID. Sorting goes through the Comparador helper and raises a Reset event. bolOrdenado
 * records whether the last sort took effect, and IsSortedCore reports it to binding consumers such
 * as grids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Selrilia.Clases.Util;

namespace Selrilia.Clases
{
    [Serializable]
    public class ColeccionLista : BindingList<Coleccion>
    {
        bool bolOrdenado = false;

        /// <summary>
        /// Permite ordenar la lista por el criterio indicado PERO con AddBindingYa.
        /// </summary>
        /// <param name="_pdDescriptor"></param>
        /// <param name="_lsdDireccion"></param>
        protected override void ApplySortCore(PropertyDescriptor _pdDescriptor, ListSortDirection _lsdDireccion)
        {
            // Items is a List<Coleccion> when the list was built with the default constructor; if
            // it wraps another IList the cast gives null, nothing is sorted and no event is
            // raised.
            List<Coleccion> items = this.Items as List<Coleccion>;
            if (items != null)
            {
                var PropertyComparer = new Comparador<Coleccion>(_pdDescriptor, _lsdDireccion);
                items.Sort(PropertyComparer);
                bolOrdenado = true;
                // List.Sort raises no change events itself, so a Reset tells bound controls to
                // reload every row in the new order.
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
                return;
            }
            else
                bolOrdenado = false;
        }

        /// <summary>
        /// Permite resaltar el hecho de que la lista ya NO está ordenada.
        /// </summary>
        protected override void RemoveSortCore()
        {
            bolOrdenado = false;
        }

        /// <summary>
        /// Permite buscar sobre este tipo de objeto.
        /// </summary>
        /// <param name="_prop"></param>
        /// <param name="_key"></param>
        /// <returns></returns>
        protected override int FindCore(PropertyDescriptor _prop, object _key)
        {
            // Only the ID property is searched; any other property name falls through and returns
            // -1.
            switch (_prop.Name)
            {
                case "ID":
                    {
                        int intEncontrado;
                        foreach (Coleccion item in this)
                        {
                            intEncontrado = (int)_prop.GetValue(item);
                            if (intEncontrado == (int)_key)
                            {
                                // Returns the position of the first item whose ID equals the key;
                                // the key must be a boxed int or the cast throws.
                                return this.IndexOf(item);
                            }
                        }
                    } break;
            }

            return -1;
        }

        /// <summary>
        /// Busca identificadores
        /// </summary>
        /// <param name="_ID"></param>
        /// <returns></returns>
        public int BuscarID(int _ID)
        {
            return this.FindCore(TypeDescriptor.GetProperties(typeof(Coleccion))["ID"], _ID);
        }

        protected override bool SupportsSortingCore
        {
            get
            {
                return true;
            }
        }
        protected override bool IsSortedCore
        {
            get
            {
                return bolOrdenado;
            }
        }
        protected override bool SupportsSearchingCore
        {
            get
            {
                return true;
            }
        }
    }
}
