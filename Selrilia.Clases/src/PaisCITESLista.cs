using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Selrilia.Clases.Util;

namespace Selrilia.Clases
{
    /// <summary>
    /// Country list with ID lookup, accent-insensitive text search and ordering by Orden.
    /// </summary>
    [Serializable]
    public class PaisCITESLista : BindingList<PaisCITES>
    {
        bool bolOrdenado = false;

        /// <summary>
        /// Permite ordenar la lista por el criterio indicado.
        /// </summary>
        /// <param name="_pdDescriptor"></param>
        /// <param name="_lsdDireccion"></param>
        protected override void ApplySortCore(PropertyDescriptor _pdDescriptor, ListSortDirection _lsdDireccion)
        {
            // The sort works only with a List backing store.
            List<PaisCITES> items = this.Items as List<PaisCITES>;
            if (items != null)
            {
                var PropertyComparer = new Comparador<PaisCITES>(_pdDescriptor, _lsdDireccion);
                // In place, followed by a Reset ListChanged event.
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
            // The invariant culture prevents results from depending on the locale.
            CompareInfo cmp = CultureInfo.InvariantCulture.CompareInfo;
            // "España" and "espana" compare equal.
            CompareOptions cmpop = CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace;

            switch (_prop.Name)
            {
                case "ID":
                    {
                        int intEncontrado;
                        foreach (PaisCITES item in this)
                        {
                            // The key must be an int.
                            intEncontrado = (int)_prop.GetValue(item);
                            if (intEncontrado == (int)_key)
                            {
                                return this.IndexOf(item);
                            }
                        }
                    } break;
                case "Texto":
                    {
                        string strEncontrado;
                        int intIndice = -1;
                        foreach (PaisCITES item in this)
                        {
                            intIndice++;
                            // A null Texto is read as empty text.
                            strEncontrado = Convert.ToString(_prop.GetValue(item));
                            // Returns the first equal item.
                            if (cmp.Compare(strEncontrado, _key.ToString(), cmpop) == 0)
                            {
                                return intIndice;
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
            // Returns -1 when the ID is absent.
            return this.FindCore(TypeDescriptor.GetProperties(typeof(PaisCITES))["ID"], _ID);
        }

        /// <summary>
        /// Busca por texto
        /// </summary>
        /// <param name="_texto"></param>
        /// <returns></returns>
        public int BuscarTexto(string _texto)
        {
            // Case- and accent-insensitive match, or -1.
            return this.FindCore(TypeDescriptor.GetProperties(typeof(PaisCITES))["Texto"], _texto);
        }

        /// <summary>
        /// Ordena la lista por el campo Orden de forma ascendente.
        /// </summary>
        public void Ordenar()
        {
            // Ascending by the byte Orden field.
            this.ApplySortCore(TypeDescriptor.GetProperties(typeof(PaisCITES))["Orden"], ListSortDirection.Ascending);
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
