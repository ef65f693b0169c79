using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Selrilia.Clases.Util;

namespace Selrilia.Clases
{
    /// <summary>
    /// Besides ID lookup, also supports a case- and accent-insensitive text search and sorting by
    /// Orden.
    /// </summary>
    [Serializable]
    public class SituacionCITESLista : BindingList<SituacionCITES>
    {
        bool bolOrdenado = false;

        /// <summary>
        /// Permite ordenar la lista por el criterio indicado.
        /// </summary>
        /// <param name="_pdDescriptor"></param>
        /// <param name="_lsdDireccion"></param>
        protected override void ApplySortCore(PropertyDescriptor _pdDescriptor, ListSortDirection _lsdDireccion)
        {
            // In-place sort that needs a List backing store.
            List<SituacionCITES> items = this.Items as List<SituacionCITES>;
            if (items != null)
            {
                var PropertyComparer = new Comparador<SituacionCITES>(_pdDescriptor, _lsdDireccion);
                // A reset ListChanged event is raised afterwards.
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
            // The invariant culture keeps the match independent of the machine's locale.
            CompareInfo cmp = CultureInfo.InvariantCulture.CompareInfo;
            // Case and diacritics are ignored, so "Perú" matches "peru".
            CompareOptions cmpop = CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace;

            switch (_prop.Name)
            {
                case "ID":
                    {
                        int intEncontrado;
                        foreach (SituacionCITES item in this)
                        {
                            // Needs an int key.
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
                        for (int intIndice = 0; intIndice < this.Count; intIndice++)
                        {
                            SituacionCITES item = this[intIndice];
                            // A null key throws NullReferenceException here; items with a null Texto are skipped.
                            if (_prop.GetValue(item) == null) continue;
                            strEncontrado = _prop.GetValue(item).ToString();
                            // The first item whose text compares equal is returned.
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
            return this.FindCore(TypeDescriptor.GetProperties(typeof(SituacionCITES))["ID"], _ID);
        }

        /// <summary>
        /// Busca por texto
        /// </summary>
        /// <param name="_texto"></param>
        /// <returns></returns>
        public int BuscarTexto(string _texto)
        {
            // Returns the first case- and accent-insensitive match, or -1.
            return this.FindCore(TypeDescriptor.GetProperties(typeof(SituacionCITES))["Texto"], _texto);
        }

        /// <summary>
        /// Ordena la lista por el campo Orden de forma ascendente.
        /// </summary>
        public void Ordenar()
        {
            // Orden is a byte, so there are at most 256 distinct order values.
            this.ApplySortCore(TypeDescriptor.GetProperties(typeof(SituacionCITES))["Orden"], ListSortDirection.Ascending);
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
