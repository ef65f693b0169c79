using System;
using System.Collections.Generic;
using System.ComponentModel;
using Selrilia.Clases.Util;

namespace Selrilia.Clases
{
    /// <summary>
    /// Sortable and searchable by ID, in the same way as the other lists here.
    /// </summary>
    [Serializable]
    public class EmparejamientoDatosLista : BindingList<EmparejamientoDatos>
    {
        bool bolOrdenado = false;

        /// <summary>
        /// Permite ordenar la lista por el criterio indicado PERO con AddBindingYa.
        /// </summary>
        /// <param name="_pdDescriptor"></param>
        /// <param name="_lsdDireccion"></param>
        protected override void ApplySortCore(PropertyDescriptor _pdDescriptor, ListSortDirection _lsdDireccion)
        {
            // Sorting happens only when Items is a List.
            List<EmparejamientoDatos> items = this.Items as List<EmparejamientoDatos>;
            if (items != null)
            {
                var PropertyComparer = new Comparador<EmparejamientoDatos>(_pdDescriptor, _lsdDireccion);
                // In-place sort followed by a Reset ListChanged notification.
                items.Sort(PropertyComparer);
                bolOrdenado = true;
                this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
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
            // Only "ID" is supported.
            switch (_prop.Name)
            {
                case "ID":
                    {
                        int intEncontrado;
                        foreach (EmparejamientoDatos item in this)
                        {
                            // Needs an int ID property on EmparejamientoDatos and an int key, or
                            // the cast throws.
                            intEncontrado = (int)_prop.GetValue(item);
                            if (intEncontrado == (int)_key)
                            {
                                // Returns the first match.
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
            // Throws NullReferenceException inside FindCore if EmparejamientoDatos has no "ID"
            // property.
            return this.FindCore(TypeDescriptor.GetProperties(typeof(EmparejamientoDatos))["ID"], _ID);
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
