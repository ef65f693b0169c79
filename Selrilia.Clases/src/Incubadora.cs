/*
 * Holds incubator records and a bindable list of them that data-bound controls can sort and
 * search. Sorting reorders the inner list in place with a Comparador built from the chosen
 * property and direction, records the outcome in a flag that IsSortedCore reads back, and raises a
 * reset so bound views redraw. Searching walks the list in order through FindCore, and the Buscar
 * helpers feed it a property descriptor looked up by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Selrilia.Clases.Util;

namespace Selrilia.Clases
{
    /// <summary>
    /// Bindable list of incubators. It works the same way as RecintoLista.
    /// </summary>
    [Serializable()]
    public class IncubadoraLista : BindingList<Incubadora>
    {
        /// <summary>
        /// Set only by ApplySortCore and cleared by RemoveSortCore, so binding consumers see
        /// IsSorted as true only after a successful in-place sort.
        /// </summary>
        private Boolean bolOrdenado;

        protected override void ApplySortCore(PropertyDescriptor _pdDescriptor, ListSortDirection _lsdDireccion)
        {
            // A BindingList built with its parameterless constructor wraps a List<T>, so this cast
            // succeeds. A list wrapping another IList type keeps its order and is marked unsorted.
            List<Incubadora> elementos = this.Items as List<Incubadora>;

            if (elementos != null)
            {
                Comparador<Incubadora> compara = new Comparador<Incubadora>(_pdDescriptor, _lsdDireccion);
                elementos.Sort(compara);
                bolOrdenado = true;
                // A reset with index -1 tells listeners that the whole list changed, since any
                // position may have moved.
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
        /// Returns the first match, or -1. ID needs an Int32 key. Text comparison ignores case and
        /// accents under the invariant culture, and a null property value reads as empty.
        /// </summary>
        protected override int FindCore(PropertyDescriptor _prop, Object _key)
        {
            CompareInfo myComparer = CultureInfo.InvariantCulture.CompareInfo;
            CompareOptions myOptions = CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace;

            String strPropiedad = _prop.Name;

            if (strPropiedad.Equals("ID"))
            {
                foreach (Incubadora elemento in this)
                {
                    // Both casts throw InvalidCastException if the property value or the key is
                    // not a boxed Int32, for example a long or a string passed as the key.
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
                foreach (Incubadora elemento in this)
                {
                    String propiedad = Convert.ToString(_prop.GetValue(elemento));
                    // The key is converted again for every item. A null key throws here once the
                    // list has at least one item, while an empty list returns -1 without touching
                    // it.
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
        /// Each Buscar method returns -1 when nothing matches.
        /// </summary>
        public int BuscarID(Int32 _ID)
        {
            // The descriptor is looked up by property name on each call. A name that Incubadora
            // lacks would give a null descriptor and fail inside FindCore.
            return FindCore(TypeDescriptor.GetProperties(typeof(Incubadora))["ID"], _ID);
        }

        public int BuscarCodigo(String _texto)
        {
            return FindCore(TypeDescriptor.GetProperties(typeof(Incubadora))["Codigo"], _texto);
        }

        public int BuscarNombre(String _texto)
        {
            return FindCore(TypeDescriptor.GetProperties(typeof(Incubadora))["Nombre"], _texto);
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

    public class Incubadora
    {

        public int ID { get; set; }
        public String Codigo{get;set;}
        public String Nombre{get;set;}
        public DateTime FechaAlta{get;set;}
        public String Telefono { get; set; }
        public String Email { get; set; }
        public String Direccion { get; set; }

        /// <summary>
        /// ID -1 marks an unsaved incubator. FechaAlta defaults to the time the object is created.
        /// </summary>
        public Incubadora()
        {
            // FechaAlta takes the local time, including the time of day, not just the date.
            ID = -1;
            FechaAlta = DateTime.Now;
        }

    }
}
