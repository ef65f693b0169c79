using System;
using System.Collections.Generic;
using System.ComponentModel;
using Selrilia.Clases.Util;

namespace Selrilia.Clases
{
    [Serializable]
    public class ComunicadosLista : BindingList<Comunicado>
    {
        /// <summary>
        /// Reported through IsSortedCore; set after a successful sort and cleared by
        /// RemoveSortCore.
        /// </summary>
        bool bolOrdenado = false;

        /// <summary>
        /// Permite ordenar la lista por el criterio indicado PERO con AddBindingYa.
        /// </summary>
        /// <param name="_pdDescriptor"></param>
        /// <param name="_lsdDireccion"></param>
        protected override void ApplySortCore(PropertyDescriptor _pdDescriptor, ListSortDirection _lsdDireccion)
        {
            // Items is normally a List, which allows an in-place sort; any other backing store
            // leaves the list unsorted.
            List<Comunicado> items = this.Items as List<Comunicado>;
            if (items != null)
            {
                var PropertyComparer = new Comparador<Comunicado>(_pdDescriptor, _lsdDireccion);
                // The sort runs in place, then a reset tells bound controls to show the new order.
                items.Sort(PropertyComparer);
                bolOrdenado = true;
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
            // Only "ID" is searchable; any other property returns -1.
            switch (_prop.Name)
            {
                case "ID":
                    {
                        int intEncontrado;
                        foreach (Comunicado item in this)
                        {
                            // Both the property value and the key are unboxed as int, so a non-int
                            // key throws InvalidCastException.
                            intEncontrado = (int)_prop.GetValue(item);
                            if (intEncontrado == (int)_key)
                            {
                                // Returns the first match; duplicate IDs after it are never
                                // reached.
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
            // Returns -1 when no item has that ID.
            return this.FindCore(TypeDescriptor.GetProperties(typeof(Comunicado))["ID"], _ID);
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
