/*
 * Defines Recinto, an enclosure record with code, name, creation date and type, and RecintoLista,
 * a BindingList of them that bound controls can sort and search. Sorting hands a Comparador to
 * List.Sort on the inner list and tracks the sorted state in bolOrdenado. BuscarID, BuscarCodigo
 * and BuscarNombre fetch a property descriptor by name and pass it to FindCore, which scans items
 * in order and returns the first matching index or -1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using Selrilia.Clases.Util;

namespace Selrilia.Clases
{
    [Serializable()]
    public class RecintoLista : BindingList<Recinto>
    {
        /// <summary>
        /// Set by ApplySortCore when the inner list could be sorted, cleared by RemoveSortCore and
        /// read by IsSortedCore.
        /// </summary>
        private Boolean bolOrdenado;

        protected override void ApplySortCore(PropertyDescriptor _pdDescriptor, ListSortDirection _lsdDireccion)
        {
            // The cast succeeds for the List<Recinto> that the default constructor wraps; any
            // other backing list is left unsorted and marked so.
            List<Recinto> elementos = this.Items as List<Recinto>;

            if (elementos != null)
            {
                Comparador<Recinto> compara = new Comparador<Recinto>(_pdDescriptor, _lsdDireccion);
                // A ListChanged reset is raised after sorting, so bound controls refresh.
                elementos.Sort(compara);
                bolOrdenado = true;
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
            else
            {
                bolOrdenado = false;
            }
        }

        protected override void RemoveSortCore()
        {
            bolOrdenado = false;
        }

        /// <summary>
        /// Returns the index of the first match, or -1. ID compares integers and needs an Int32
        /// key. Other properties compare strings with invariant culture, ignoring case and accents,
        /// so "Nido" matches "nido". Items with a null property value are skipped.
        /// </summary>
        protected override int FindCore(PropertyDescriptor _prop, Object _key)
        {
            CompareInfo myComparer = CultureInfo.InvariantCulture.CompareInfo;
            CompareOptions myOptions = CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace;

            String strPropiedad = _prop.Name;

            // The name check is exact and case-sensitive, so a descriptor named "Id" would take
            // the string path.
            if (strPropiedad.Equals("ID"))
            {
                foreach (Recinto elemento in this)
                {
                    Int32 propiedad = (Int32)_prop.GetValue(elemento);
                    Int32 key = (Int32)_key;
                    if (propiedad == key)
                    {
                        return IndexOf(elemento);
                    }
                }
            }
            else
            {
                foreach (Recinto elemento in this)
                {
                    Object valor = _prop.GetValue(elemento);
                    if (valor == null)
                    {
                        continue;
                    }
                    // ToString lets non-string properties be searched as text; FechaAlta, for
                    // example, is matched against its date formatted in the current culture.
                    String propiedad = valor.ToString();
                    String key = _key.ToString();

                    if (myComparer.Compare(propiedad, key, myOptions) == 0)
                    {
                        return IndexOf(elemento);
                    }
                }
            }

            return -1;
        }

        
        /// <summary>
        /// Thin wrappers that pick the Recinto property by name and search it; each returns the
        /// found index or -1.
        /// </summary>
        public int BuscarID(Int32 _ID)
        {
            return FindCore(TypeDescriptor.GetProperties(typeof(Recinto))["ID"], _ID);
        }

        public int BuscarCodigo(String _texto)
        {
            return FindCore(TypeDescriptor.GetProperties(typeof(Recinto))["Codigo"], _texto);
        }

        public int BuscarNombre(String _texto)
        {
            return FindCore(TypeDescriptor.GetProperties(typeof(Recinto))["Nombre"], _texto);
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

        protected override Boolean SupportsSearchingCore
        {
            get
            {
                return true;
            }
        }

    }

    public class Recinto
    {

        #region PROPIEDADES

        public int ID { get; set; }
        public String Codigo{get;set;}
        public String Nombre{get;set;}
        public DateTime FechaAlta{get;set;}
        public Item DatosTipo { get; set; }
        public String Tipo
        {
            get
            {
                if (DatosTipo == null)
                {
                    return null;
                }
                else
                {
                    return DatosTipo.Texto;
                }
            }
        }


        #endregion
        /// <summary>
        /// ID -1, FechaAlta set to the local time of construction, and an empty type Item so Tipo
        /// reads the Item's text rather than taking its null branch.
        /// </summary>
        public Recinto()
        {
            ID = -1;
            FechaAlta = DateTime.Now;
            DatosTipo = new Item();
        }
    }
}
