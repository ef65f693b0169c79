using System.Data;
using System.Data.Common;

namespace AD.Clases
{
    /// <summary>
    /// Parámetro de una sentencia, independiente del proveedor.
    /// </summary>
    public class DbParametro
    {
        private string parameterName;

        /// <summary>
        /// Nombre del parámetro, guardado sin '@'.
        /// </summary>
        public string ParameterName
        {
            get { return parameterName; }
            set { parameterName = value == null ? null : value.TrimStart('@'); }
        }

        public object Value { get; set; }
        public DbType DbType { get; set; }
        public ParameterDirection Direction { get; set; }
        public bool IsNullable { get; set; }
        public bool SourceColumnNullMapping { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public DbParametro(string _nombre, object _valor, DbType _tipo, ParameterDirection _direccion)
        {
            ParameterName = _nombre;
            Value = _valor;
            DbType = _tipo;
            Direction = _direccion;
        }

        /// <summary>
        /// Constructor a partir del parámetro del proveedor (recoge los valores de salida).
        /// </summary>
        public DbParametro(DbParameter _parametro)
            : this(_parametro.ParameterName, _parametro.Value, _parametro.DbType, _parametro.Direction)
        {
            IsNullable = _parametro.IsNullable;
            SourceColumnNullMapping = _parametro.SourceColumnNullMapping;
        }

        /// <summary>
        /// Crea el parámetro del proveedor configurado en EnlaceBDD.
        /// </summary>
        public DbParameter ObtenerParameter()
        {
            DbParameter parametro = AD.EnlaceBDD.FactoriaBD.CreateParameter();
            parametro.ParameterName = ParameterName;
            parametro.Value = Value;
            parametro.DbType = DbType;
            parametro.Direction = Direction;
            parametro.IsNullable = IsNullable;
            parametro.SourceColumnNullMapping = SourceColumnNullMapping;
            return parametro;
        }
    }
}
