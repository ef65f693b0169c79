namespace WMGrafica
{
    /// <summary>
    /// CLASES PARA REPRESENTAR EN LAS GRAFICAS (LINEAS,BARRAS,AREA,DONUTS)
    /// </summary>
    public class clsValoresRepresent
    {
        /// <summary>
        /// Nombre becomes the donut label or, with spaces removed, the series key in line, bar and
        /// area data.
        /// </summary>
        private string _nombre;
        /// <summary>
        /// Written with two decimals, for example 3.5f gives "3.50", or "3,50" in a comma culture
        /// before the comma is replaced by a dot.
        /// </summary>
        private float _valor;


        /// <summary>
        /// CONTRUCTOR
        /// </summary>
        public clsValoresRepresent()
        { }
        /// <summary>
        /// CONSTRUCTOR   
        /// </summary>
        /// <param name="nome">NOMBRE</param>
        /// <param name="valor">VALOR</param>
        public clsValoresRepresent(string nome, float valor)
        {
            this.Nombre = nome;
            this.Valor = valor;
        }
        /// <summary>
        /// NOMBRE
        /// </summary>
        public string Nombre { get { return _nombre; } set { _nombre = value; } }
        /// <summary>
        /// VALOR
        /// </summary>
        public float Valor { get { return _valor; } set { _valor = value; } }
    }
}
