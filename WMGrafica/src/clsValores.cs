using System;
using System.Collections.Generic;
using WMGrafica;

namespace WMGrafica
{
    /// <summary>
    /// CLASE PARA LA GRAFICA DE LINEAS,BARRAS...
    /// </summary>
    public class clsValores
    {
        /// <summary>
        /// CONSTRUCTOR
        /// </summary>
        public clsValores()
        { }
        /// <summary>
        /// CONSTRUCTOR 
        /// </summary>
        /// <param name="nome">NOMBRE</param>
        /// <param name="fecha">FECHA</param>
        public clsValores(string nome, DateTime fecha)
        {
            this.fecha = fecha;
            this.Nombre = nome;
        }
        /// <summary>
        /// CONSTRUCTOR 
        /// </summary>
        /// <param name="nome">NOMBRE</param>
        /// <param name="fecha">FECHA</param>
        /// <param name="valoresEjeY">LISTA DE VALORES A REPRESENTAR</param>
        public clsValores(string nome, DateTime fecha, List<clsValoresRepresent> valoresEjeY)
        {
            this.fecha = fecha;
            this.Nombre = nome;
            this.ValoresEjeY = valoresEjeY;
        }
        /// <summary>
        /// CONSTRUCTOR 
        /// </summary>
        /// <param name="nome">LA FECHA TIENE QUE ESTAR JUNTO A ESTE PARAMETRO</param>
        /// <param name="valoresEjeY">LISTA DE VALORES A REPRESENTAR</param>
        public clsValores(string nome, List<clsValoresRepresent> valoresEjeY)
        {
            // Neither fecha nor strValorEjeX is set. The drawing code treats such an item as
            // having no date.
            this.Nombre = nome;
            this.ValoresEjeY = valoresEjeY;
        }
        /// <summary>
        /// CONTRUCTOR
        /// </summary>
        /// <param name="nome">EL NOMBRE DEL VALOR</param>
        /// <param name="ejex">EL VALOR DEL EJE X</param>
        /// <param name="valoresEjeY">LA LISTA DE VALORES DEL EJE Y</param>
        public clsValores(string nome, string ejex, List<clsValoresRepresent> valoresEjeY)
        {
            // No date is set here, so fecha stays DateTime.MinValue. Drawing then uses
            // strValorEjeX as the x value unless a Bar chart reformats it.
            this.strValorEjeX = ejex;
            this.Nombre = nome;

            this.ValoresEjeY = valoresEjeY;
        }
        private DateTime _fecha;
        private string _ejeX;
        /// <summary>
        /// ValoresEjeY must be non-null for every item that is drawn. Its Nombre values, with
        /// spaces removed, become the series keys for each row.
        /// </summary>
        private string _nombre;
        /// <summary>
        /// LISTA DE VALORES A REPRESENTAR (EN EL EJE Y)
        /// </summary>
        public List<clsValoresRepresent> ValoresEjeY;

        /// <summary>
        /// FECHA
        /// </summary>
        public DateTime fecha { get { return _fecha; } set { _fecha = value; } }
        /// <summary>
        /// VALOR DEL EJE X
        /// </summary>
        public string strValorEjeX { get { return _ejeX; } set { _ejeX = value; } }
        /// <summary>
        /// NOMBRE DEL VALOR
        /// </summary>
        public string Nombre { get { return _nombre; } set { _nombre = value; } }

    }
}
