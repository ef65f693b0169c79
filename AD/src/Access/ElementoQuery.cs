namespace AD.Clases.Access
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    using AD.Clases.Comun;

    ///<summary>
    /// Elemento de una consulta (nombre de columna o signo)
    ///</summary>
    public sealed class ElementoQuery : ElementoQueryBase
    {
        #region Atributos

        /// <summary>
        /// Determina si el objeto representado es una consulta BETWEEN
        /// </summary>
        private bool esBetween;

        /// <summary>
        /// Determina si el objeto representado es una consulta IN
        /// </summary>
        private bool esConsultaIn;

        #endregion Atributos

        #region Constructor
        /// <summary>
        /// Constructor semándico: Espera un signo
        /// </summary>
        /// <param name="_signo">Signo que se va a usar en uan consulta</param>
        public ElementoQuery(ElementoQueryBase.ETipoElemento _signo)
        {			
			// Bracket elements carry no name or parameter. Select, Update, Where and Between only
			// output the bracket character for them, and Insert returns null.
			this.Tipo = _signo;
		}
		/// <summary>
        /// Constructor generico: Espera el nombre de la columna
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param>
        public ElementoQuery(string _nombre)
        {
            // Every constructor that takes a column name rejects null and empty. The name is used
            // both as the column text and to build the parameter name.
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;                
		}	
		#endregion Constructor

		#region Constructores específicos

        #region byte[]	                			

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna y su valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param> 
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, byte[] _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");				

			this.Nombre = _nombre;
			// Constructors without an explicit operator default to equality. In Where, equality
			// against a missing value becomes "is null".
			this.Operador = ECaracter.IGUAL;

			if (_valor != null)
			{
                // Dots are removed from the parameter name so that a qualified column such as
                // "t.col" yields the single identifier "tcol". The same rule is applied in every
                // constructor.
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Binary,
                    ParameterDirection.Input);
                // A null array goes to the other branch and is sent as DBNull.Value. The Where
                // text then writes a null test instead of a placeholder.
                this.Parametro.IsNullable = false;
			}
			else
			{
				// A missing value is stored as DBNull.Value and flagged as nullable. Where relies
				// on this value to emit "is null".
				this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Binary, System.Data.ParameterDirection.Input);
				this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
			}
        }   
	#endregion byte[]

	#region string

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna y su valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param> 
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, string _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            this.Nombre = _nombre;
            this.Operador = ECaracter.IGUAL;
            // An empty string counts as missing here, the same as null. Both are stored as
            // DBNull.Value and produce a null test in the WHERE clause.
            if (!string.IsNullOrEmpty(_valor))
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.String,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.String, ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna, si es la consulta IN o NO IN 
        /// y una serie de valores para la consulta
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param>        
        /// <param name="_not">IN = False - NOT IN = True</param>
        /// <param name="_valores">Lista de valores para la consulta IN (valor1, valor2, ..., valorN)</param>
        public ElementoQuery(string _nombre, bool _not, string[] _valores)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            this.Nombre = _nombre;
            // The flag picks the negated list operator. Both forms share the same parameter
            // handling.
            this.Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;

            // The array must have at least one item. Where removes the last character of the
            // placeholder list, which needs at least one "@name," before it. A null array fails on
            // Length before this message can be raised.
            if (_valores.Length == 0)
                throw new Excepciones.ElementosExcepcion(
                    "La lista de valores está vacía (not in)");

            // This flag makes Where build a parenthesised placeholder list from ParametrosIn
            // instead of using Parametro.
            this.EsConsultaIn = true;

            this.ParametrosIn = new List<DbParametro>();

            // Cargar los parámetros                        
            foreach (string _elemento in _valores)
            {
                DbParametro pf;
                // Each empty or null item becomes a DBNull.Value parameter inside the list. Unlike
                // the single-value case, Where writes a placeholder for it and does not write "is
                // null".
                if (!string.IsNullOrEmpty(_elemento))
                {
                    // Every item in the list gets the same parameter name, taken from the column,
                    // so all the placeholders in the IN text are identical.
                    pf = new DbParametro(_nombre.Replace(".", ""), _elemento, DbType.String,
                        ParameterDirection.Input);
                    pf.IsNullable = false;
                }
                else
                {
                    pf = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.String,
                        ParameterDirection.Input);
                    pf.SourceColumnNullMapping = true;
                    pf.IsNullable = true;
                }

                this.ParametrosIn.Add(pf);
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna, el operador y el valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param> 
        /// <param name="_operador">Operador de la columna que será usada en la consulta (>, <, = ,etc)</param>
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, string _operador, string _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            this.Nombre = _nombre;
            // The operator is stored as given, without checks. It is written directly between the
            // column and the placeholder in Where.
            this.Operador = _operador;
            if (!string.IsNullOrEmpty(_valor))
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.String,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.String,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna con su función, su alias, el operador y 
        /// el valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param>
        /// <param name="_funcion">Función que se le aplica a la columna (CAST, isnull, upper, etc.)</param>
        /// <param name="_alias">Alias con el que se representará esta consulta en los resultados</param>
        /// <param name="_operador">Operador de la columna que será usada en la consulta (>, <, = ,etc)</param>
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, string _funcion, string _alias,
            string _operador, string _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            // The function wraps the column as Funcion(Nombre). The alias is appended with AS in
            // Select.
            this.Funcion = _funcion;
            this.Alias = _alias;
            this.Operador = _operador;
            if (!string.IsNullOrEmpty(_valor))
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.String,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.String,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }
        #endregion string

        #region short

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna y su valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param> 
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, short? _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = ECaracter.IGUAL;
            // Nullable numeric values without a value follow the same DBNull rule as strings. Zero
            // is a real value and is compared normally.
            if (_valor.HasValue)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Int16,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int16,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna, si es la consulta IN o NO IN 
        /// y una serie de valores para la consulta
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param>        
        /// <param name="_not">IN = False - NOT IN = True</param>
        /// <param name="_valores">Lista de valores para la consulta IN (valor1, valor2, ..., valorN)</param>
        public ElementoQuery(string _nombre, bool _not, short?[] _valores)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;

            if (_valores.Length == 0)
                throw new Excepciones.ElementosExcepcion(
                    "La lista de valores está vacía (not in)");

            this.EsConsultaIn = true;

            this.ParametrosIn = new List<DbParametro>();

            // Cargar los parámetros                        
            foreach (short? _elemento in _valores)
            {
                DbParametro pf;
                if (_elemento.HasValue)
                {
                    pf = new DbParametro(_nombre.Replace(".", ""), _elemento, DbType.Int16,
                        ParameterDirection.Input);
                    pf.IsNullable = false;
                }
                else
                {
                    pf = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int16,
                        ParameterDirection.Input);
                    pf.SourceColumnNullMapping = true;
                    pf.IsNullable = true;
                }

                this.ParametrosIn.Add(pf);
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna, el operador y el valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param> 
        /// <param name="_operador">Operador de la columna que será usada en la consulta (>, <, = ,etc)</param>
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, string _operador, short? _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = _operador;
            if (_valor.HasValue)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Int16,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int16,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna con su función, su alias, el operador y 
        /// el valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param>
        /// <param name="_funcion">Función que se le aplica a la columna (CAST, isnull, upper, etc.)</param>
        /// <param name="_alias">Alias con el que se representará esta consulta en los resultados</param>
        /// <param name="_operador">Operador de la columna que será usada en la consulta (>, <, = ,etc)</param>
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, string _funcion, string _alias,
            string _operador, short? _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Funcion = _funcion;
            this.Alias = _alias;
            this.Operador = _operador;
            if (_valor.HasValue)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Int16,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int16,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }
        #endregion short

        #region int

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna y su valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param> 
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, int? _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = ECaracter.IGUAL;
            if (_valor.HasValue)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Int32,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int32,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna, si es la consulta IN o NO IN 
        /// y una serie de valores para la consulta
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param>        
        /// <param name="_not">IN = False - NOT IN = True</param>
        /// <param name="_valores">Lista de valores para la consulta IN (valor1, valor2, ..., valorN)</param>
        public ElementoQuery(string _nombre, bool _not, int?[] _valores)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;

            if (_valores.Length == 0)
                throw new Excepciones.ElementosExcepcion(
                    "La lista de valores está vacía (not in)");

            this.EsConsultaIn = true;

            this.ParametrosIn = new List<DbParametro>();

            // Cargar los parámetros                        
            foreach (int? _elemento in _valores)
            {
                DbParametro pf;
                if (_elemento.HasValue)
                {
                    pf = new DbParametro(_nombre.Replace(".", ""), _elemento, DbType.Int32,
                        ParameterDirection.Input);
                    pf.IsNullable = false;
                }
                else
                {
                    pf = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int32,
                        ParameterDirection.Input);
                    pf.SourceColumnNullMapping = true;
                    pf.IsNullable = true;
                }

                this.ParametrosIn.Add(pf);
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna, el operador y el valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param> 
        /// <param name="_operador">Operador de la columna que será usada en la consulta (>, <, = ,etc)</param>
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, string _operador, int? _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = _operador;
            if (_valor.HasValue)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Int32,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int32,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna con su función, su alias, el operador y 
        /// el valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param>
        /// <param name="_funcion">Función que se le aplica a la columna (CAST, isnull, upper, etc.)</param>
        /// <param name="_alias">Alias con el que se representará esta consulta en los resultados</param>
        /// <param name="_operador">Operador de la columna que será usada en la consulta (>, <, = ,etc)</param>
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, string _funcion, string _alias,
            string _operador, int? _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Funcion = _funcion;
            this.Alias = _alias;
            this.Operador = _operador;
            if (_valor.HasValue)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Int32,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int32,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }
        #endregion int

        #region long

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna y su valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param> 
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, long? _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = ECaracter.IGUAL;
            if (_valor.HasValue)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Int64,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int64,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna, si es la consulta IN o NO IN 
        /// y una serie de valores para la consulta
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param>        
        /// <param name="_not">IN = False - NOT IN = True</param>
        /// <param name="_valores">Lista de valores para la consulta IN (valor1, valor2, ..., valorN)</param>
        public ElementoQuery(string _nombre, bool _not, long?[] _valores)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;

            if (_valores.Length == 0)
                throw new Excepciones.ElementosExcepcion(
                    "La lista de valores está vacía (not in)");

            this.EsConsultaIn = true;

            this.ParametrosIn = new List<DbParametro>();

            // Cargar los parámetros                        
            foreach (long? _elemento in _valores)
            {
                DbParametro pf;
                if (_elemento.HasValue)
                {
                    pf = new DbParametro(_nombre.Replace(".", ""), _elemento, DbType.Int64,
                        ParameterDirection.Input);
                    pf.IsNullable = false;
                }
                else
                {
                    pf = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int64,
                        ParameterDirection.Input);
                    pf.SourceColumnNullMapping = true;
                    pf.IsNullable = true;
                }

                this.ParametrosIn.Add(pf);
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna, el operador y el valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param> 
        /// <param name="_operador">Operador de la columna que será usada en la consulta (>, <, = ,etc)</param>
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, string _operador, long? _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = _operador;
            if (_valor.HasValue)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Int64,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int64,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna con su función, su alias, el operador y 
        /// el valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param>
        /// <param name="_funcion">Función que se le aplica a la columna (CAST, isnull, upper, etc.)</param>
        /// <param name="_alias">Alias con el que se representará esta consulta en los resultados</param>
        /// <param name="_operador">Operador de la columna que será usada en la consulta (>, <, = ,etc)</param>
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, string _funcion, string _alias,
            string _operador, long? _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Funcion = _funcion;
            this.Alias = _alias;
            this.Operador = _operador;
            if (_valor.HasValue)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Int64,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int64,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }
        #endregion long

        #region double

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna y su valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param> 
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, double? _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = ECaracter.IGUAL;
            if (_valor.HasValue)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Double,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Double,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna, si es la consulta IN o NO IN 
        /// y una serie de valores para la consulta
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param>        
        /// <param name="_not">IN = False - NOT IN = True</param>
        /// <param name="_valores">Lista de valores para la consulta IN (valor1, valor2, ..., valorN)</param>
        public ElementoQuery(string _nombre, bool _not, double?[] _valores)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;

            if (_valores.Length == 0)
                throw new Excepciones.ElementosExcepcion(
                    "La lista de valores está vacía (not in)");

            this.EsConsultaIn = true;

            this.ParametrosIn = new List<DbParametro>();

            // Cargar los parámetros                        
            foreach (double? _elemento in _valores)
            {
                DbParametro pf;
                if (_elemento.HasValue)
                {
                    pf = new DbParametro(_nombre.Replace(".", ""), _elemento, DbType.Double,
                        ParameterDirection.Input);
                    pf.IsNullable = false;
                }
                else
                {
                    pf = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Double,
                        ParameterDirection.Input);
                    pf.SourceColumnNullMapping = true;
                    pf.IsNullable = true;
                }

                this.ParametrosIn.Add(pf);
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna, el operador y el valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param> 
        /// <param name="_operador">Operador de la columna que será usada en la consulta (>, <, = ,etc)</param>
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, string _operador, double? _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = _operador;
            if (_valor.HasValue)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Double,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Double,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna con su función, su alias, el operador y 
        /// el valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param>
        /// <param name="_funcion">Función que se le aplica a la columna (CAST, isnull, upper, etc.)</param>
        /// <param name="_alias">Alias con el que se representará esta consulta en los resultados</param>
        /// <param name="_operador">Operador de la columna que será usada en la consulta (>, <, = ,etc)</param>
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, string _funcion, string _alias,
            string _operador, double? _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Funcion = _funcion;
            this.Alias = _alias;
            this.Operador = _operador;
            if (_valor.HasValue)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Double,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Double,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }
        #endregion double

        #region decimal

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna y su valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param> 
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, decimal? _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = ECaracter.IGUAL;
            if (_valor.HasValue)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Decimal,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Decimal,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna, si es la consulta IN o NO IN 
        /// y una serie de valores para la consulta
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param>        
        /// <param name="_not">IN = False - NOT IN = True</param>
        /// <param name="_valores">Lista de valores para la consulta IN (valor1, valor2, ..., valorN)</param>
        public ElementoQuery(string _nombre, bool _not, decimal?[] _valores)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;

            if (_valores.Length == 0)
                throw new Excepciones.ElementosExcepcion(
                    "La lista de valores está vacía (not in)");

            this.EsConsultaIn = true;

            this.ParametrosIn = new List<DbParametro>();

            // Cargar los parámetros                        
            foreach (decimal? _elemento in _valores)
            {
                DbParametro pf;
                if (_elemento.HasValue)
                {
                    pf = new DbParametro(_nombre.Replace(".", ""), _elemento, DbType.Decimal,
                        ParameterDirection.Input);
                    pf.IsNullable = false;
                }
                else
                {
                    pf = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Decimal,
                        ParameterDirection.Input);
                    pf.SourceColumnNullMapping = true;
                    pf.IsNullable = true;
                }

                this.ParametrosIn.Add(pf);
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna, el operador y el valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param> 
        /// <param name="_operador">Operador de la columna que será usada en la consulta (>, <, = ,etc)</param>
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, string _operador, decimal? _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = _operador;
            if (_valor.HasValue)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Decimal,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Decimal,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna con su función, su alias, el operador y 
        /// el valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param>
        /// <param name="_funcion">Función que se le aplica a la columna (CAST, isnull, upper, etc.)</param>
        /// <param name="_alias">Alias con el que se representará esta consulta en los resultados</param>
        /// <param name="_operador">Operador de la columna que será usada en la consulta (>, <, = ,etc)</param>
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, string _funcion, string _alias,
            string _operador, decimal? _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Funcion = _funcion;
            this.Alias = _alias;
            this.Operador = _operador;
            if (_valor.HasValue)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Decimal,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Decimal,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }
        #endregion decimal

        #region bool
        /// <summary>
        /// Constructor específico: Espera el nombre de la columna y su valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param> 
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, bool? _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = ECaracter.IGUAL;
            if (_valor.HasValue)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Boolean,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Boolean,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna, si es la consulta IN o NO IN 
        /// y una serie de valores para la consulta
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param>        
        /// <param name="_not">IN = False - NOT IN = True</param>
        /// <param name="_valores">Lista de valores para la consulta IN (valor1, valor2, ..., valorN)</param>
        public ElementoQuery(string _nombre, bool _not, bool?[] _valores)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;

            if (_valores.Length == 0)
                throw new Excepciones.ElementosExcepcion(
                    "La lista de valores está vacía (not in)");

            this.EsConsultaIn = true;

            this.ParametrosIn = new List<DbParametro>();

            // Cargar los parámetros                        
            foreach (bool? _elemento in _valores)
            {
                DbParametro pf;
                if (_elemento.HasValue)
                {
                    pf = new DbParametro(_nombre.Replace(".", ""), _elemento, DbType.Boolean,
                        ParameterDirection.Input);
                    pf.IsNullable = false;
                }
                else
                {
                    pf = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Boolean,
                        ParameterDirection.Input);
                    pf.SourceColumnNullMapping = true;
                    pf.IsNullable = true;
                }

                this.ParametrosIn.Add(pf);
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna, el operador y el valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param> 
        /// <param name="_operador">Operador de la columna que será usada en la consulta (>, <, = ,etc)</param>
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, string _operador, bool? _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = _operador;
            if (_valor.HasValue)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Boolean,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Boolean,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna con su función, su alias, el operador y 
        /// el valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param>
        /// <param name="_funcion">Función que se le aplica a la columna (CAST, isnull, upper, etc.)</param>
        /// <param name="_alias">Alias con el que se representará esta consulta en los resultados</param>
        /// <param name="_operador">Operador de la columna que será usada en la consulta (>, <, = ,etc)</param>
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, string _funcion, string _alias,
            string _operador, bool? _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Funcion = _funcion;
            this.Alias = _alias;
            this.Operador = _operador;
            if (_valor.HasValue)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Boolean,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Boolean,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }
        #endregion bool

        #region DateTime

        /// <summary>
        /// La fecha cortada a segundos enteros, que es lo que llega a la consulta.
        /// </summary>
        private static DateTime HastaSegundos(DateTime _fecha)
        {
            return _fecha.AddTicks(-(_fecha.Ticks % TimeSpan.TicksPerSecond));
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna y su valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param> 
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, DateTime? _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = ECaracter.IGUAL;
            if (_valor.HasValue)
            {
                // The date is passed as a DateTime value cut to whole seconds, matching the
                // declared type, so no culture is involved in reading it.
                this.Parametro = new DbParametro(_nombre.Replace(".", ""),
                    HastaSegundos(_valor.Value), DbType.DateTime,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                // A missing date is sent as DBNull.Value with type DateTime, so Where emits a null
                // test.
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.DateTime,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna, si es la consulta IN o NO IN 
        /// y una serie de valores para la consulta
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param>        
        /// <param name="_not">IN = False - NOT IN = True</param>
        /// <param name="_valores">Lista de valores para la consulta IN (valor1, valor2, ..., valorN)</param>
        public ElementoQuery(string _nombre, bool _not, DateTime?[] _valores)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;

            if (_valores.Length == 0)
                throw new Excepciones.ElementosExcepcion(
                    "La lista de valores está vacía (not in)");

            this.EsConsultaIn = true;

            this.ParametrosIn = new List<DbParametro>();

            // Cargar los parámetros                        
            foreach (DateTime? _elemento in _valores)
            {
                DbParametro pf;
                if (_elemento.HasValue)
                {
                    // List items are sent the same way as single dates: a DateTime cut to whole
                    // seconds with type DateTime.
                    pf = new DbParametro(_nombre.Replace(".", ""),
                        HastaSegundos(_elemento.Value), DbType.DateTime,
                        ParameterDirection.Input);
                    pf.IsNullable = false;
                }
                else
                {
                    pf = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.DateTime,
                        ParameterDirection.Input);
                    pf.SourceColumnNullMapping = true;
                    pf.IsNullable = true;
                }

                this.ParametrosIn.Add(pf);
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna, si es la consulta IN o NO IN, y
        /// una serie de valores para la consulta
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param>        
        /// <param name="_not">IN = False - NOT IN = True</param>
        /// <param name="_valores">Lista de valores para la consulta IN (valor1, valor2, ..., valorN)</param>
        public ElementoQuery(string _nombre, bool _not, DateTime?[] _valores,
            bool _esFechaHora)
        {
            // With _esFechaHora every item is sent as date and time, exactly as in the
            // overload without the flag. Without it, each item is sent as a DateTime typed Date.
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            this.Nombre = _nombre;
            this.Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;

            if (_valores.Length == 0)
                throw new Excepciones.ElementosExcepcion(
                    "La lista de valores está vacía (not in)");

            this.EsConsultaIn = true;

            this.ParametrosIn = new List<DbParametro>();

            // Cargar los parámetros                        
            foreach (DateTime? _elemento in _valores)
            {
                DbParametro pf;
                if (_elemento.HasValue && !_esFechaHora)
                {
                    pf = new DbParametro(_nombre.Replace(".", ""), _elemento.Value,
                        DbType.Date, ParameterDirection.Input);
                    pf.IsNullable = false;
                }
                else if (_elemento.HasValue)
                {
                    pf = new DbParametro(_nombre.Replace(".", ""),
                        HastaSegundos(_elemento.Value), DbType.DateTime,
                        ParameterDirection.Input);
                    pf.IsNullable = false;
                }
                else
                {
                    pf = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.DateTime,
                        ParameterDirection.Input);
                    pf.SourceColumnNullMapping = true;
                    pf.IsNullable = true;
                }

                this.ParametrosIn.Add(pf);
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna, el operador y el valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param> 
        /// <param name="_operador">Operador de la columna que será usada en la consulta (>, <, = ,etc)</param>
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, string _operador, DateTime? _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = _operador;
            if (_valor.HasValue)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""),
                    HastaSegundos(_valor.Value), DbType.DateTime,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.DateTime,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna con su función, su alias, el operador y 
        /// el valor
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param>
        /// <param name="_funcion">Función que se le aplica a la columna (CAST, isnull, upper, etc.)</param>
        /// <param name="_alias">Alias con el que se representará esta consulta en los resultados</param>
        /// <param name="_operador">Operador de la columna que será usada en la consulta (>, <, = ,etc)</param>
        /// <param name="_valor">Valor de la columna para la consulta</param>
        public ElementoQuery(string _nombre, string _funcion, string _alias,
            string _operador, DateTime? _valor)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Funcion = _funcion;
            this.Alias = _alias;
            this.Operador = _operador;
            if (_valor.HasValue)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""),
                    HastaSegundos(_valor.Value), DbType.DateTime,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.DateTime,
                    ParameterDirection.Input);
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna, su valor y si se trata como fecha-hora
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param> 
        /// <param name="_valor">Valor de la columna para la consulta</param>
        /// <param name="_esFechaHora">Indica si este parámetro se va a tratar como fecha-hora o solo como fecha</param>
        public ElementoQuery(string _nombre, DateTime _valor, bool _esFechaHora)
        {
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;
            this.Operador = ECaracter.IGUAL;

            // When true, the value keeps its time to the second. When false, it is sent as a
            // DateTime typed DbType.Date.
            if (_esFechaHora)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""),
                    HastaSegundos(_valor), DbType.DateTime,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;
            }
            else
            {
                // The DateTime itself is passed here, so the provider receives a date value.
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _valor,
                    DbType.Date,
                    ParameterDirection.Input);
                // This branch always holds a real value because the parameter type is not
                // nullable. It is still flagged as nullable, unlike the date-time branch above.
                this.Parametro.SourceColumnNullMapping = true;
                this.Parametro.IsNullable = true;
            }
        }

        #endregion DateTime

        #region intervalo

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna y el rango de fechas para la consulta
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param>
        /// <param name="_fechaInicio">Fecha de inicio del rango para la consulta</param>
        /// <param name="_fechaFin">Fecha de fin del rango para la consulta</param>
        public ElementoQuery(string _nombre, DateTime _fechaInicio,
            DateTime _fechaFin)
        {
            // A range needs two parameters. Parametro holds the start and ParametroFin holds the
            // end, and both are required to be non-null by the types.
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");

            this.Nombre = _nombre;            
			// Both ends are sent as DbType.Date, so any time part is handled according to the
			// provider's date type.
			this.Parametro = new DbParametro(
                _nombre.Replace(".", ""), _fechaInicio, DbType.Date, 
                ParameterDirection.Input);
            this.Parametro.IsNullable = false;

            // The end name is the start name plus "_fin", which keeps the two placeholders
            // distinct in the same command.
            this.ParametroFin = new DbParametro(
                _nombre.Replace(".", "") + "_fin", _fechaFin, DbType.Date,
                ParameterDirection.Input);
            this.ParametroFin.IsNullable = false;

            // This flag routes the element to the Between property. Where does not read
            // ParametroFin.
            this.EsBetween = true;
		}	

        /// <summary>
        /// Constructor específico: Espera el nombre de la columna y el rango de fechas para la consulta
        /// </summary>
        /// <param name="_nombre">Nombre de la columna que será usada en la consulta</param>
        /// <param name="_fechaInicio">Fecha de inicio del rango para la consulta</param>
        /// <param name="_fechaFin">Fecha de fin del rango para la consulta</param>
        /// <param name="_esFechaHora">Indica si este parámetro se va a tratar como fecha-hora o solo como fecha</param>
        public ElementoQuery(string _nombre, DateTime _fechaInicio,
            DateTime _fechaFin, bool _esFechaHora)
		{
            if (string.IsNullOrEmpty(_nombre))
                throw new Excepciones.ElementosExcepcion(
                    "El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            this.Nombre = _nombre;

            // With the date-time flag, both ends are sent cut to whole seconds and typed DateTime.
            // Without it, both are sent as DateTime values typed Date.
            if (_esFechaHora)
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""),
                    HastaSegundos(_fechaInicio), DbType.DateTime,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;

                this.ParametroFin = new DbParametro(_nombre.Replace(".", "") + "_fin",
                    HastaSegundos(_fechaFin), DbType.DateTime,
                    ParameterDirection.Input);
                this.ParametroFin.IsNullable = false;
            }
            else
            {
                this.Parametro = new DbParametro(_nombre.Replace(".", ""), _fechaInicio,
                    DbType.Date,
                    ParameterDirection.Input);
                this.Parametro.IsNullable = false;

                this.ParametroFin = new DbParametro(_nombre.Replace(".", "") + "_fin",
                    _fechaFin, DbType.Date,
                    ParameterDirection.Input);
                this.ParametroFin.IsNullable = false;
            }

            // The range flag is set after both parameters exist, in both branches.
            this.EsBetween = true;
        }

        #endregion intervalo


        #endregion Constructores específicos
		
		#region Propiedades

		/// <summary>
		/// SELECT de los elementos de la consulta
		/// </summary>
		public override string Select
		{
			get
			{
				String s = string.Empty;
                // Element types other than the three handled here fall through and yield an empty
                // string.
                switch (this.Tipo)
                {
                    case ElementoQueryBase.ETipoElemento.ELEMENTO:
                        // Without a function the bare column name is used. With one, the name is
                        // wrapped in brackets, for example an upper function on "a" gives
                        // "upper(a)".
                        if (string.IsNullOrEmpty(this.Funcion))
                            s = this.Nombre;
                        else
                            s = this.Funcion + ECaracter.PAR_OPEN + this.Nombre + ECaracter.PAR_CLOSE;

                        // An alias is appended only when it is non-empty. Where repeats the same
                        // rule, so an alias set on a filter element also appears in the WHERE
                        // text.
                        if (!string.IsNullOrEmpty(this.Alias))
                            s += ECaracter.AS + this.Alias;
                        break;
                    case ElementoQueryBase.ETipoElemento.PARENTESIS_ABRIR:
                        s = ECaracter.PAR_OPEN;
                        break;
                    case ElementoQueryBase.ETipoElemento.PARENTESIS_CERRAR:
                        s = ECaracter.PAR_CLOSE;
                        break;
                }                
                return s;
			}    
		}

        /// <summary>
        /// INSERT de los elementos de la consulta
        /// </summary>
        public override DatosInsert Insert
        {
            get
            {
                DatosInsert datos = new DatosInsert();
                switch (this.Tipo)
                {
                    case ElementoQueryBase.ETipoElemento.ELEMENTO:
                        datos.Campo = this.Nombre;
                        // INSERT uses the positional marker "?" rather than "@name", so the caller
                        // must add the parameters in the same order as the fields. Update and
                        // Where write "@" followed by the parameter name instead.
                        datos.Valor = "?";
                        datos.Parametro = this.Parametro;
                        break;
					default:
						// Brackets have no field or value for an INSERT. Callers receive null here
						// and must skip it rather than read Campo or Valor.
						datos = null;
						break;
                }
                return datos;
            }
        }

        /// <summary>
        /// UPDATE de los elementos de la consulta
        /// </summary>
        public override string Update
        {
            get
            {
                string s = string.Empty;
                switch (this.Tipo)
                {
                    case ElementoQueryBase.ETipoElemento.ELEMENTO:
                        // Only the ELEMENTO case reads Parametro. An element built with only a
                        // name, or a BETWEEN or IN element, has no Parametro set in its
                        // constructor, so asking for its Update text fails at this line.
                        s = this.Nombre + ECaracter.IGUAL + "@" + this.Parametro.ParameterName;
                        break;
                    case ElementoQueryBase.ETipoElemento.PARENTESIS_ABRIR:
                        s = ECaracter.PAR_OPEN;
                        break;
                    case ElementoQueryBase.ETipoElemento.PARENTESIS_CERRAR:
                        s = ECaracter.PAR_CLOSE;
                        break;
                }
                return s;
            }
        }

        /// <summary>
        /// WHERE de los elementos de la consulta
        /// </summary>
        public override string Where
        {
            get
            {
                string s = string.Empty;
                switch (this.Tipo)
                {
                    case ElementoQueryBase.ETipoElemento.ELEMENTO:
                        // IN elements take their values from ParametrosIn and leave Parametro
                        // unset, so they must follow this branch. Otherwise the null check below
                        // would read a parameter that does not exist.
                        if (!this.EsConsultaIn)
                        {
                            if (string.IsNullOrEmpty(this.Funcion))
                                s = this.Nombre;
                            else
                                s = this.Funcion + ECaracter.PAR_OPEN + this.Nombre + ECaracter.PAR_CLOSE;

                            // The null check runs on the parameter value, not on the constructor
                            // argument. Every constructor that receives a missing value stores
                            // DBNull.Value, and that is what turns the comparison into a null test
                            // here.
                            if (this.Parametro.Value == DBNull.Value)
                            {
                                // When the value is missing, the operator "=" becomes " is",
                                // giving "col is null", and "<>" or "!=" becomes " is not". Any other
                                // operator is kept as given. This path writes no placeholder, so the
                                // parameter is never referenced in the text.
                                s += OperadorNulo(this.Operador);
                                s += " null";
                            }
                            else
                            {
                                // The operator is written straight after the column text with no
                                // space added. Any spacing must come from the operator string or
                                // from the ECaracter constants.
                                s += this.Operador;
                                // The placeholder uses the parameter name without dots. Column
                                // "t.id" gives "@tid", so the parameter name stays a single
                                // identifier.
                                s += "@" + this.Parametro.ParameterName;
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(this.Funcion))
                                s = this.Nombre;
                            else
                                s = this.Funcion + ECaracter.PAR_OPEN + this.Nombre + ECaracter.PAR_CLOSE;

                            // The operator is followed directly by the opening bracket. The
                            // closing bracket is added after the trailing comma is removed.
                            s += this.Operador + ECaracter.PAR_OPEN;

                            foreach (DbParametro pf in this.ParametrosIn)
                                s += "@" + pf.ParameterName + ",";
                            // This drops the comma left after the last placeholder. It relies on
                            // ParametrosIn holding at least one item, which the IN constructors
                            // ensure by throwing on an empty array. For two values on column "a.b"
                            // the text is "a.b" + operator + "(@ab,@ab)".
                            s = s.Remove(s.Length - 1, 1);

                            s += ECaracter.PAR_CLOSE;
                        }
                        break;
                    case ElementoQueryBase.ETipoElemento.PARENTESIS_ABRIR:
                        s = ECaracter.PAR_OPEN;
                        break;
                    case ElementoQueryBase.ETipoElemento.PARENTESIS_CERRAR:
                        s = ECaracter.PAR_CLOSE;
                        break;
                }
                return s;
            }
        }

        /// <summary>
        /// WHERE de los elementos de la consulta asumiendo que el campo es un BETWEEN
        /// </summary>
        public override string Between
        {
            get
            {
                string s = string.Empty;
                // For an element that is not a range, this property returns an empty string,
                // including for brackets. Range text and plain WHERE text are therefore taken from
                // different properties.
                if (this.EsBetween)
                {
                    switch (this.Tipo)
                    {
                        case ElementoQueryBase.ETipoElemento.ELEMENTO:
                            // Only a non-empty name is written. Constructors with a name always
                            // set one, so the range text normally starts with the column.
                            if (!string.IsNullOrEmpty(this.Nombre))
                                s = this.Nombre;

                            // The end parameter carries the suffix "_fin", so start and end have
                            // different names. Column "t.fecha" gives "t.fecha BETWEEN @tfecha AND
                            // @tfecha_fin".
                            s = s + " BETWEEN @" + this.Parametro.ParameterName +
                                " AND @" + this.ParametroFin.ParameterName;

                            break;
                        case ElementoQueryBase.ETipoElemento.PARENTESIS_ABRIR:
                            s = ECaracter.PAR_OPEN;
                            break;
                        case ElementoQueryBase.ETipoElemento.PARENTESIS_CERRAR:
                            s = ECaracter.PAR_CLOSE;
                            break;
                    }
                }
                return s;
            }
        }

        /// <summary>
        /// Determina si el objeto representado es una consulta BETWEEN
        /// </summary>
		public override bool EsBetween
		{
			// The flag is false by default and is set only by the range constructors.
			get { return this.esBetween; }
			protected set { this.esBetween = value; }
		}

        /// <summary>
        /// Determina si el objeto representado es una consulta IN
        /// </summary>
		public override bool EsConsultaIn
		{
			// The flag is false by default and is set only by the list constructors that take an
			// array.
			get { return this.esConsultaIn; }
			protected set { this.esConsultaIn = value; }
		}

		#endregion Propiedades                        
    }
}
