using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Selrilia.Clases.Util;

namespace Selrilia.Clases
{
    /// <summary>
    /// Bindable list of birds. It supports sorting by any property, optionally with a fixed
    /// tie-break field, and searching by ID or by text.
    /// </summary>
    [Serializable]
    public class IndividuoLista : BindingList<Individuo>
    {
        // Para guardar que la lista ha sido ordenada
        private Boolean bolOrdenado;
        // Para guardar el campo por el que se ordena
        private PropertyDescriptor pdDescriptorSecundaria;


        #region Sorting
        /// <summary>
        /// Ordena la lista con el par misal indicado - https://msdn.microsoft.com/en-us/library/system.componentmodel.bindinglist.applysortcore%28v=vs.100%29.aspx
        /// </summary>
        /// <param name="_pdDescriptor">Tipo de datos por los que ordenar</param>
        /// <param name="_lsdDireccion">Ascendente o descendente</param>
        protected override void ApplySortCore( PropertyDescriptor _pdDescriptor, ListSortDirection _lsdDireccion)
        {
            // Sorting works on the underlying List. If Items is some other kind of list, nothing
            // is reordered and the list is reported as unsorted.
            if ( Items is List<Individuo> lstDatos )
            {
                Comparador<Individuo> sd;
                // Once OrdenarPorFechaMarcado has set the secondary field, every later sort uses
                // it as the tie-break, including sorts requested by a bound screen.
                if (pdDescriptorSecundaria == null)
                {
                    sd = new Comparador<Individuo>( _pdDescriptor, _lsdDireccion );
                }
                else
                {
                    sd = new Comparador<Individuo>(_pdDescriptor,
                        pdDescriptorSecundaria, _lsdDireccion);
                }

                if (sd == null)
                {
                    bolOrdenado = false;
                    return;
                }

                // List.Sort is not stable, so items that compare equal on every field used may
                // swap places.
                lstDatos.Sort( sd );
                bolOrdenado = true;
                ResetBindings();
            }
            else
            {
                bolOrdenado = false;
            }
        }

        /// <summary>
        /// Elimina el ordenado de la lista - https://msdn.microsoft.com/en-us/library/system.componentmodel.bindinglist.removesortcore%28v=vs.100%29.aspx
        /// </summary>
        protected override void RemoveSortCore()
        {
            // Only clears the flag. The items stay in their current sorted order.
            bolOrdenado = false;
        }

        /// <summary>
        /// Busca un individuo en la lista https://msdn.microsoft.com/es-es/library/system.componentmodel.bindinglist.findcore%28v=vs.100%29.aspx
        /// </summary>
        /// <param name="_prop"></param>
        /// <param name="_key"></param>
        /// <returns></returns>
        protected override int FindCore(PropertyDescriptor _prop, object _key)
        {
            CompareInfo cpiInventario = CultureInfo.InvariantCulture.CompareInfo;
            CompareOptions coOpciones = CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace;

            // The ID property is matched as an exact integer. Any other property is matched by its
            // text.
            switch (_prop.Name)
            {
                case "ID":
                    foreach (Individuo idDatos in this)
                    {
                        Int32 intID = (Int32)(_prop.GetValue( idDatos));
                        // The key must be a boxed Int32, or this cast throws.
                        Int32 intBuscado = (Int32)_key;
                        if (intID == intBuscado)
                        {
                            return this.IndexOf(idDatos);
                        }
                    }
                    break;
                default:
                    // The text comparison uses the invariant culture and ignores case and accents,
                    // so "Águila" matches "aguila". It needs equality of the whole string, not a
                    // prefix.
                    foreach (Individuo idDatos in this)
                    {
                        // Compara sin segir  tipo, si es -1.
                        // Suponiendo que +1 es superior, el cero igual y -1 inferior
                        String strPropiedad = _prop.GetValue(idDatos)?.ToString();
                        String strBuscado = _key?.ToString();
                        // An item whose value is null is skipped, and a null key never matches
                        // anything.
                        if (strPropiedad == null || strBuscado == null)
                        {
                            continue;
                        }
                        if (cpiInventario.Compare(strPropiedad, strBuscado, coOpciones) == 0)
                        {
                            return this.IndexOf(idDatos);
                        }
                    }
                    break;
            }
            // -1 means no match. When several items match, only the first position is returned.
            return -1;
        }

        /// <summary>
        /// Returns the position of the bird in the list's current order, or -1 if it is not found.
        /// </summary>
        public int BuscarID(int _ID)
        {
            // Busca el objeto del tipo 
            PropertyDescriptor pdID = TypeDescriptor.GetProperties(typeof(Individuo))["ID"];
            return FindCore(pdID, _ID);
        }

        /// <summary>
        /// Sorts ascending by FechaAnillamiento. Birds ringed on the same date are then ordered by
        /// FechaNacimiento.
        /// </summary>
        public void OrdenarPorFechaMarcado()
        {
            // Ordena por fecha de anillamiento y, si coincide, por fecha de nacimiento
            pdDescriptorSecundaria = TypeDescriptor.GetProperties(typeof(Individuo))["FechaNacimiento"];
            // Busca el objeto del tipo 
            PropertyDescriptor pdMarcado = TypeDescriptor.GetProperties(typeof(Individuo))["FechaAnillamiento"];

            // The sort is applied directly, and a reset notification is raised once the items
            // are reordered.
            ApplySortCore(pdMarcado, ListSortDirection.Ascending);
        }


        #region Propiedades

        /// <summary>
        /// Actualiza el valor de SupportSorting
        /// </summary>
        protected override bool SupportsSortingCore
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Actualiza el valor de Issorted
        /// </summary>
        protected override bool IsSortedCore
        {
            get
            {
                return bolOrdenado;
            }
        }
        /// <summary>
        /// Actualiza el valor de BuscarSupport
        /// </summary>
        protected override bool SupportsSearchingCore
        {
            get
            {
                return true;
            }
        }
        #endregion
        #endregion
    }
}
