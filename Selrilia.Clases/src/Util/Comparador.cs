using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Selrilia.Clases.Util
{
    /// <summary>
    /// Para comparar los valores de una propiedad y ordenar en forma ascendente o descendente.
    /// Si se indica una propiedad secundaria, decide cuando la principal empata.
    /// </summary>
    public class Comparador<T> : Comparer<T>
    {
        private PropertyDescriptor Propiedad;
        private PropertyDescriptor PropiedadSecundaria;
        private ListSortDirection Direccion;

        public Comparador(PropertyDescriptor _pdPropiedad, ListSortDirection _lsdDireccion)
            : this(_pdPropiedad, null, _lsdDireccion)
        {
        }

        public Comparador(PropertyDescriptor _pdPropiedad, PropertyDescriptor _pdSecundaria, ListSortDirection _lsdDireccion)
        {
            Propiedad = _pdPropiedad;
            PropiedadSecundaria = _pdSecundaria;
            Direccion = _lsdDireccion;
        }

        /// <summary>
        /// Compara por la propiedad y, si empatan, por la secundaria
        /// </summary>
        public override int Compare(T xValor, T yValor)
        {
            int intResultado = CompararValores(Propiedad.GetValue(xValor), Propiedad.GetValue(yValor));
            if (intResultado == 0 && PropiedadSecundaria != null)
            {
                intResultado = CompararValores(PropiedadSecundaria.GetValue(xValor), PropiedadSecundaria.GetValue(yValor));
            }

            return Direccion == ListSortDirection.Ascending ? intResultado : -intResultado;
        }

        /// <summary>
        /// Ordena en forma ascendente; los valores nulos van primero
        /// </summary>
        private static int CompararValores(object xValor, object yValor)
        {
            if (xValor == null || yValor == null)
            {
                return (xValor == null ? 0 : 1) - (yValor == null ? 0 : 1);
            }
            if (xValor is IComparable)
            {
                return ((IComparable)xValor).CompareTo(yValor);
            }
            return String.Compare(xValor.ToString(), yValor.ToString(), StringComparison.CurrentCulture);
        }
    }
}
