/*
 * Keeps Especie objects in a BindingList that bound controls can sort and search. Sorting goes
 * through ApplySortCore, which reorders the inner list with a Comparador and then raises one Reset
 * so views redraw; the bolOrdenado flag reports the outcome through IsSortedCore. The Buscar
 * methods fetch a property descriptor by name with TypeDescriptor and pass it to FindCore, which
 * returns the first matching index or -1. FiltrarPorGenero and AddRange build or extend lists from
 * existing items.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ComponentModel;
using Selrilia.Clases.Util;

namespace Selrilia.Clases
{
    [Serializable()]
    public class EspecieLista : BindingList<Especie>
    {
        /// <summary>
        /// Set by ApplySortCore, cleared by RemoveSortCore and read only through IsSortedCore.
        /// </summary>
        private Boolean bolOrdenado;

        protected override void ApplySortCore(PropertyDescriptor _pdDescriptor, ListSortDirection _lsdDireccion)
        {
            // Items is the wrapped IList; with the default constructor it is a List<Especie>, so
            // the cast works and Sort reorders in place. Any other backing list is left as is and
            // marked unsorted.
            List<Especie> elementos = this.Items as List<Especie>;

            if (elementos != null)
            {
                Comparador<Especie> compara = new Comparador<Especie>(_pdDescriptor, _lsdDireccion);
                elementos.Sort(compara);
                bolOrdenado = true;
                // Sorting the inner list raises no per-item events, so a single Reset tells bound
                // views to reload everything.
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
        protected override int FindCore(PropertyDescriptor _prop, Object _key)
        {
            CompareInfo myComparer = CultureInfo.InvariantCulture.CompareInfo;
            CompareOptions myOptions = CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace;

            String strPropiedad = _prop.Name;

            // Only the exact, case-sensitive name ID takes the integer path, and there the key
            // must be a boxed Int32 or the cast throws InvalidCastException.
            if (strPropiedad.Equals("ID"))
            {
                foreach (Especie elemento in this)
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
                foreach (Especie elemento in this)
                {
                    String propiedad = (String)_prop.GetValue(elemento);
                    String key = (String)_key;

                    // Invariant culture ignoring case and accents, so "arbol" finds "Árbol"; both
                    // sides are cast to String, so this path needs a string property and a string
                    // key.
                    if (myComparer.Compare(propiedad, key, myOptions) == 0)
                    {
                        return IndexOf(elemento);
                    }
                }
            }

            return -1;
        }

        public int BuscarID(Int32 _ID)
        {
            return FindCore(TypeDescriptor.GetProperties(typeof(Especie))["ID"], _ID);
        }

        public int BuscarNombreCientifico(String _texto)
        {
            return FindCore(TypeDescriptor.GetProperties(typeof(Especie))["NombreCientifico"], _texto);
        }

        public int BuscarNombre(String _texto)
        {
            return FindCore(TypeDescriptor.GetProperties(typeof(Especie))["Nombre"], _texto);
        }

        public int BuscarNombreComun(String _texto)
        {
            return FindCore(TypeDescriptor.GetProperties(typeof(Especie))["NombreComun"], _texto);
        }

        public void OrdenarPorNombreCientifico()
        {
            ApplySortCore(TypeDescriptor.GetProperties(typeof(Especie))["NombreCientifico"], ListSortDirection.Ascending);
        }

        public void OrdenarPorNombreComun()
        {
            ApplySortCore(TypeDescriptor.GetProperties(typeof(Especie))["NombreComun"], ListSortDirection.Ascending);
        }

        public EspecieLista FiltrarPorGenero(Int32 _IDGenero)
        {
            EspecieLista elementos = new EspecieLista();

            // The new list holds the same Especie references in their current order and starts
            // unsorted.
            elementos.AddRange(this.ToList().Where(item => item.IDGenero == _IDGenero));

            return elementos;

        }

        public void AddRange(IEnumerable<Especie> _rango)
        {
            if (_rango == null)
            {
                throw new ArgumentNullException("No se puede añadir un rango de elementos que es null.");
            }

            foreach (Especie elemento in _rango)
            {
                // Adding through Items bypasses InsertItem, so no ListChanged events fire for
                // these elements.
                this.Items.Add(elemento);
            }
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
}
