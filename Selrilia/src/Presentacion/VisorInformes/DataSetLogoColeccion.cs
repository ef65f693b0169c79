using System.Data;

namespace Selrilia.Presentacion.Informes
{
    /// <summary>
    /// DataSet tipado del logo de la colección que frmVisorReport pasa a los subinformes: solo la
    /// tabla tblLogoDataTable, con la ruta del archivo y la imagen en bytes.
    /// </summary>
    public class DataSetLogoColeccion : DataSet
    {
        public class tblLogoDataTableDataTable : DataTable
        {
            public tblLogoDataTableDataTable() : base("tblLogoDataTable")
            {
                Columns.Add("LogoArchivo", typeof(string));
                Columns.Add("Logo", typeof(byte[]));
            }
        }
    }
}
