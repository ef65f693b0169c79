using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Selrilia.Clases.Util;

namespace Selrilia.Clases
{
    /// <summary>
    /// Supports ID lookup, accent-insensitive text search and sorting by Orden.
    /// </summary>
    [Serializable]
    public class ProcedenciaLista : BindingList<Procedencia>
    {
        bool bolOrdenado = false;

        /// <summary>
        /// Permite ordenar la lista por el criterio indicado.
        /// </summary>
        /// <param name="_pdDescriptor"></param>
        /// <param name="_lsdDireccion"></param>
        protected override void ApplySortCore(PropertyDescriptor _pdDescriptor, ListSortDirection _lsdDireccion)
        {
            // Sorting needs a List backing store.
            List<Procedencia> items = this.Items as List<Procedencia>;
            if (items != null)
            {
                var PropertyComparer = new Comparador<Procedencia>(_pdDescriptor, _lsdDireccion);
                // The in-place sort raises no ListChanged event, so a reset is raised after it.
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
            // Culture-independent comparison.
            CompareInfo cmp = CultureInfo.InvariantCulture.CompareInfo;
            // Ignoring case and diacritics makes "Cría" equal to "cria".
            CompareOptions cmpop = CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace;

            switch (_prop.Name)
            {
                case "ID":
                    {
                        int intEncontrado;
                        foreach (Procedencia item in this)
                        {
                            // Throws if the key is not an int.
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
                        foreach (Procedencia item in this)
                        {
                            intIndice++;
                            // A null Texto is read as empty text.
                            strEncontrado = Convert.ToString(_prop.GetValue(item));
                            // The first matching item wins.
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
            // Returns -1 if the ID is not found.
            return this.FindCore(TypeDescriptor.GetProperties(typeof(Procedencia))["ID"], _ID);
        }

        /// <summary>
        /// Busca por texto
        /// </summary>
        /// <param name="_texto"></param>
        /// <returns></returns>
        public int BuscarTexto(string _texto)
        {
            // Returns -1 when no text matches.
            return this.FindCore(TypeDescriptor.GetProperties(typeof(Procedencia))["Texto"], _texto);
        }

        /// <summary>
        /// Ordena la lista por el campo Orden de forma ascendente.
        /// </summary>
        public void Ordenar()
        {
            // Sorts ascending on the byte Orden field.
            this.ApplySortCore(TypeDescriptor.GetProperties(typeof(Procedencia))["Orden"], ListSortDirection.Ascending);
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
