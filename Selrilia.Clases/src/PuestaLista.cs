using System;
using System.Collections.Generic;
using System.ComponentModel;
using Selrilia.Clases.Util;

namespace Selrilia.Clases
{
    /// <summary>
    /// Bindable list of clutches. It can be sorted by any field and searched by ID.
    /// </summary>
    [Serializable]
    public class PuestaLista : BindingList<Puesta>
    {
        // Para guardar que la lista ha sido ordenada
        private Boolean bolOrdenado;


        #region Sorting
        /// <summary>
        /// Ordena la lista con el par misal indicado - https://msdn.microsoft.com/en-us/library/system.componentmodel.bindinglist.applysortcore%28v=vs.100%29.aspx
        /// </summary>
        /// <param name="_pdDescriptor">Tipo de datos por los que ordenar</param>
        /// <param name="_lsdDireccion">Ascendente o descendente</param>
        protected override void ApplySortCore( PropertyDescriptor _pdDescriptor, ListSortDirection _lsdDireccion)
        {
            if ( Items is List<Puesta> lstDatos )
            {
                // Sorts on a single property only, with no tie-break field.
                Comparador<Puesta> sd = new Comparador<Puesta>( _pdDescriptor, _lsdDireccion );

                lstDatos.Sort( sd );
                bolOrdenado = true;
                OnListChanged( new ListChangedEventArgs( ListChangedType.Reset, -1 ) );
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
            // Only clears the flag. The items stay in their current order.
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
            // Only ID can be searched here. Any other property always returns -1.
            switch (_prop.Name)
            {
                case "ID":
                    foreach (Puesta puDatos in this)
                    {
                        Int32 intID = (Int32)(_prop.GetValue( puDatos));
                        // The key must be a boxed Int32, or this cast throws.
                        Int32 intBuscado = (Int32)_key;
                        if (intID == intBuscado)
                        {
                            return IndexOf(puDatos);
                        }
                    }
                    break;
            }
            return -1;
        }

        /// <summary>
        /// Returns the position of the clutch in the current order, or -1 if it is not found.
        /// </summary>
        public int BuscarID(int _ID)
        {
            // Busca el objeto del tipo 
            PropertyDescriptor pdID = TypeDescriptor.GetProperties(typeof(Puesta))["ID"];
            return FindCore(pdID, _ID);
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
