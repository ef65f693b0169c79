using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace AD.Clases.Comun
{
    /// <summary>
    /// Para comparar los valores de una propiedad y ordenar en forma ascendente o descendente
    /// </summary>
    internal class Comparador<T> : Comparer<T>
    {
        PropertyDescriptor _Propiedad;
        ListSortDirection _Direccion;

        /// <summary>
        /// Get/Set la propiedad
        /// </summary>
        private PropertyDescriptor Propiedad
        {
            get{return _Propiedad;}
            set{_Propiedad=value;}
        }

        /// <summary>
        /// Get/Set Dirección del sort
        /// </summary>
        private ListSortDirection Direccion
        {
            get { return _Direccion; }
            set { _Direccion = value; }
        }

        public Comparador(PropertyDescriptor _pdPropiedad, ListSortDirection _lsdDireccion)
        {
            Propiedad = _pdPropiedad;
            Direccion = _lsdDireccion;
        }

        /// <summary>
        /// Para comparar el valor de las propiedades
        /// </summary>
        public override int Compare(T xValor, T yValor)
        {
            // Only the descriptor's Name is used.
            object _objPropiedadX = ObtenerValorPropiedad(xValor, Propiedad.Name);
            object _objPropiedadY = ObtenerValorPropiedad(yValor, Propiedad.Name);

            if (Direccion == ListSortDirection.Ascending)
                return CompararAsc(_objPropiedadX,_objPropiedadY);
            else 
                return CompararDesc(_objPropiedadX, _objPropiedadY);
        }

        /// <summary>
        /// Comparar si dos valores son iguales
        /// </summary>
        public bool Equals(T xValor, T yValor)
        {
            // This compares whole items, not the sorted property.
            return xValor.Equals((object)yValor);
        }

        /// <summary>
        /// Obtenemos el valor de la propiedad
        /// </summary>
        /// <param name="_valor">Valor</param>
        /// <param name="_strPropiedad">Nombre de la propiedad</param>
        private object ObtenerValorPropiedad(T _valor, string _strPropiedad)
        {
            // The property is looked up by name on each item's runtime type, so every item must
            // expose a public property with that name.
            PropertyInfo _piPropiedad = _valor.GetType().GetProperty(_strPropiedad);
            return _piPropiedad.GetValue(_valor, null);
        }

        /// <summary>
        /// Ordenar en forma ascendente
        /// </summary>
        private int CompararAsc(object xValor, object yValor)
        {
            if (xValor == null)
                return yValor == null ? 0 : -1;
            if (yValor == null)
                return 1;
            if (xValor is IComparable)
            {
                // Only x decides this path, so y must be a type that x's CompareTo accepts.
                return ((IComparable)xValor).CompareTo(yValor);
            }
            else if (xValor.Equals(yValor))
            {
                return 0;
            }
            else
            {
                // Text order is culture-sensitive string order, so 10 and 9 compare as "10" and
                // "9", putting 10 first.
                return xValor .ToString ().CompareTo(yValor.ToString ());
            }
        }
       

        /// <summary>
        /// Ordenar en forma descendente
        /// </summary>
        private int CompararDesc(object xValor, object yValor)
        {
            // Descending flips the sign of the ascending result, so 1 becomes -1.
            return CompararAsc(xValor, yValor)*-1;
        }
    }
}
