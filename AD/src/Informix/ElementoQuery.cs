/*
 * Builds one fragment of a parameterised Informix SQL statement, together with the DbParametro
 * values that fill its "?" markers. A fragment is a field comparison, an IN or NOT IN list, a date
 * range, or a lone parenthesis. The constructors do all the work up front: they check the field
 * name, pick the operator and wrap each value in a DbParametro tagged with a DbType matching the
 * C# argument type. Nulls, and empty strings in the string overloads, become DBNull.Value. The
 * Select, Insert, Update, Where and Between properties then only read that stored state to produce
 * text. Because the markers are unnamed "?" placeholders, callers must bind the parameters in the
 * same order as the text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using AD.Clases.Comun;
using Excepciones;

namespace AD.Clases.Informix{
    /// <summary>
    /// Elemento de una Query. Se usa para construir dinámicamente Queries
    /// Informix.
    /// </summary>
    public sealed class ElementoQuery : ElementoQueryBase{


        #region Constructores principales.
        /// <summary>
        /// Constructor por parámetros del Signo (tipo Tipo).
        /// </summary>
        /// <param name="_signo">Tipo de elemento Signo.</param>
        public ElementoQuery(ETipoElemento _signo){
            // Sets only the element kind. Nombre, Operador and the parameters stay unset, and the
            // name is not checked. Where then returns only the opening or closing parenthesis text
            // for PARENTESIS_ABRIR and PARENTESIS_CERRAR, which lets callers group conditions.
            Tipo = _signo;
        }
        
        /// <summary>
        /// Constructor por parámetros sin operador ni valor.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        public ElementoQuery(String _nombre){
			// Gives an element with a name but no operator or parameter. Select reads only Nombre,
			// Funcion and Alias, so a select-list column needs nothing more. The name check throws
			// ElementosExcepcion before any assignment, so no half-built element is returned.
			if (String.IsNullOrEmpty(_nombre))
				throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            Nombre = _nombre;
        }

        #region Tipo Int16
        /// <summary>
        /// Constructor por parámetros.
        /// Operador: Igual.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_valor">Valor del campo.</param>
        public ElementoQuery(String _nombre, Int16? _valor){
			// Equality form. Because every overload takes a String first, a bare literal null as
			// the second argument matches several nullable, String and Byte[] overloads and does
			// not compile. Pass a typed value, such as (Int16?)null, to reach this one.
			if (String.IsNullOrEmpty(_nombre))
				throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
			Nombre = _nombre;
            Operador = ECaracter.IGUAL;
			// A null value is still stored as a DbParametro holding DBNull.Value rather than left
			// unset. Where checks for DBNull.Value and writes a null test instead of a "?". Insert
			// and Update pass the DBNull parameter through unchanged.
			if (_valor != null){
				Parametro = new DbParametro(_nombre, _valor, DbType.Int16, ParameterDirection.Input);
			}
			else{
                Parametro = new DbParametro(_nombre, DBNull.Value, DbType.Int16, ParameterDirection.Input);
			}
		}

        /// <summary>
        /// Constructor por parámetros.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_not">In/NotIn</param>
        /// <param name="_valores">Lista de valores.</param>
        public ElementoQuery(String _nombre, Boolean _not, Int16?[] _valores)
        {
            // IN/NOT IN form. Each array entry becomes its own parameter in ParametrosIn, and
            // Where later writes one "?" per entry.
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            Nombre = _nombre;
            // The flag only picks the operator: true gives NOT_IN and false gives IN. A call such
            // as ("campo", true) with no array binds to the Boolean? equality overload, not to
            // this one.
            Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;
            // An empty array is rejected, which guarantees that ParametrosIn has at least one
            // entry. Where relies on that when it trims the trailing comma. A null array fails on
            // .Length with a NullReferenceException rather than an ElementosExcepcion.
            if (_valores.Length == 0)
                throw new ElementosExcepcion("La lista de valores está vacía (not in)");
            // EsConsultaIn is what sends Where down the list branch. It is only set to true in the
            // array constructors.
            EsConsultaIn = true;
            ParametrosIn = new List<DbParametro>();
            // Parameters are added in array order, and every one carries the same name _nombre.
            // Only their position ties each one to its "?" in the generated list. Duplicates are
            // kept as separate parameters.
            foreach (Int16? item in _valores)
            {
                if (item != null)
                {
                    DbParametro par = new DbParametro(_nombre, item, DbType.Int16, ParameterDirection.Input);
                    // Non-null entries are marked as not nullable. Null entries below set
                    // IsNullable and SourceColumnNullMapping instead.
                    par.IsNullable = false;
                    ParametrosIn.Add(par);
                }
                else
                {
                    // A null entry still gets a "?" in the list and is bound as DBNull.Value. In
                    // SQL a comparison with NULL is never true, so this entry matches no row,
                    // including rows whose field is null.
                    DbParametro par = new DbParametro(_nombre, DBNull.Value, DbType.Int16, ParameterDirection.Input);
                    par.SourceColumnNullMapping = true;
                    par.IsNullable = true;
                    ParametrosIn.Add(par);
                }
            }
        }

        /// <summary>
        /// Constructor por parámetros.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_operador">Operador: >=,>,<,<=,!=,like.</param>
        /// <param name="_valor">Valor del campo.</param>
        public ElementoQuery(String _nombre, String _operador, Int16? _valor){
			// The operator string is stored as given and later concatenated with no spaces added.
			// With Nombre "edad", operator ">=" and a value of 18, Where yields "edad>=?" and
			// binds 18. Any spacing the SQL needs must be inside the operator text.
			if (String.IsNullOrEmpty(_nombre))
				throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
			Nombre = _nombre;
			// Operador is not validated. Where passes it to OperadorNulo when the value is null
			// and writes it directly otherwise.
			Operador = _operador;
			if (_valor != null){
				Parametro = new DbParametro(_nombre, _valor, DbType.Int16, ParameterDirection.Input);
			}
			else{
                Parametro = new DbParametro(_nombre, DBNull.Value, DbType.Int16, ParameterDirection.Input);
			}
		}
        #endregion

        #region Tipo Int32
        /// <summary>
        /// Constructor por parámetros.
        /// Operador: Igual.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_valor">Valor del campo.</param>
        public ElementoQuery(String _nombre, Int32? _valor){
			// An int argument such as ("id", 5) binds here rather than to the Int64?, Double? or
			// Decimal? overloads. C# prefers Int32? because Int32? converts implicitly to each of
			// the others. A long argument reaches the Int64? overload instead.
			if (String.IsNullOrEmpty(_nombre))
				throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
			Nombre = _nombre;
            Operador = ECaracter.IGUAL;
			if (_valor != null){
				Parametro = new DbParametro(_nombre, _valor, DbType.Int32, ParameterDirection.Input);
			}
			else{
                Parametro = new DbParametro(_nombre, DBNull.Value, DbType.Int32, ParameterDirection.Input);
			}
		}

        /// <summary>
        /// Constructor por parámetros.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_not">In/NotIn</param>
        /// <param name="_valores">Lista de valores.</param>
        public ElementoQuery(String _nombre, Boolean _not, Int32?[] _valores)
        {
            // The array must be typed Int32?[]. A plain int[] does not convert to Int32?[],
            // because array covariance does not apply to value types. Callers must build the
            // nullable array themselves.
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            Nombre = _nombre;
            Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;
            if (_valores.Length == 0)
                throw new ElementosExcepcion("La lista de valores está vacía (not in)");
            EsConsultaIn = true;
            ParametrosIn = new List<DbParametro>();
            foreach (Int32? item in _valores)
            {
                if (item != null)
                {
                    DbParametro par = new DbParametro(_nombre, item, DbType.Int32, ParameterDirection.Input);
                    par.IsNullable = false;
                    ParametrosIn.Add(par);
                }
                else
                {
                    DbParametro par = new DbParametro(_nombre, DBNull.Value, DbType.Int32, ParameterDirection.Input);
                    par.SourceColumnNullMapping = true;
                    par.IsNullable = true;
                    ParametrosIn.Add(par);
                }
            }
        }

        /// <summary>
        /// Constructor por parámetros.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_operador">Operador: >=,>,<,<=,!=,like.</param>
        /// <param name="_valor">Valor del campo.</param>
        public ElementoQuery(String _nombre, String _operador, Int32? _valor){
			// Same pattern as the Int16 operator form, with DbType.Int32. A null value turns the
			// comparison into a null test in Where, whatever operator is given.
			if (String.IsNullOrEmpty(_nombre))
				throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
			Nombre = _nombre;
			Operador = _operador;
			if (_valor != null){
				Parametro = new DbParametro(_nombre, _valor, DbType.Int32, ParameterDirection.Input);
			}
			else{
                Parametro = new DbParametro(_nombre, DBNull.Value, DbType.Int32, ParameterDirection.Input);
			}
		}
        #endregion

        #region Tipo Int64
        /// <summary>
        /// Constructor por parámetros.
        /// Operador: Igual.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_valor">Valor del campo.</param>
        public ElementoQuery(String _nombre, Int64? _valor){
			// Int64 equality. The value keeps its type through DbType.Int64, so the driver is not
			// told a narrower type.
			if (String.IsNullOrEmpty(_nombre))
				throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
			Nombre = _nombre;
            Operador = ECaracter.IGUAL;
			if (_valor != null){
				Parametro = new DbParametro(_nombre, _valor, DbType.Int64, ParameterDirection.Input);
			}
			else{
                Parametro = new DbParametro(_nombre, DBNull.Value, DbType.Int64, ParameterDirection.Input);
			}
		}

        /// <summary>
        /// Constructor por parámetros.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_not">In/NotIn</param>
        /// <param name="_valores">Lista de valores.</param>
        public ElementoQuery(String _nombre, Boolean _not, Int64?[] _valores)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            Nombre = _nombre;
            Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;
            if (_valores.Length == 0)
                throw new ElementosExcepcion("La lista de valores está vacía (not in)");
            EsConsultaIn = true;
            ParametrosIn = new List<DbParametro>();
            foreach (Int64? item in _valores)
            {
                if (item != null)
                {
                    DbParametro par = new DbParametro(_nombre, item, DbType.Int64, ParameterDirection.Input);
                    par.IsNullable = false;
                    ParametrosIn.Add(par);
                }
                else
                {
                    DbParametro par = new DbParametro(_nombre, DBNull.Value, DbType.Int64, ParameterDirection.Input);
                    par.SourceColumnNullMapping = true;
                    par.IsNullable = true;
                    ParametrosIn.Add(par);
                }
            }
        }

        /// <summary>
        /// Constructor por parámetros.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_operador">Operador: >=,>,<,<=,!=,like.</param>
        /// <param name="_valor">Valor del campo.</param>
        public ElementoQuery(String _nombre, String _operador, Int64? _valor){
			if (String.IsNullOrEmpty(_nombre))
				throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
			Nombre = _nombre;
			Operador = _operador;
			if (_valor != null){
				Parametro = new DbParametro(_nombre, _valor, DbType.Int64, ParameterDirection.Input);
			}
			else{
                Parametro = new DbParametro(_nombre, DBNull.Value, DbType.Int64, ParameterDirection.Input);
			}
		}
        #endregion

        #region Tipo Double
        /// <summary>
        /// Constructor por parámetros.
        /// Operador: Igual.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_valor">Valor del campo.</param>
        public ElementoQuery(String _nombre, Double? _valor){
			// Double equality. A float argument also binds here through the implicit
			// float-to-double conversion.
			if (String.IsNullOrEmpty(_nombre))
				throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
			Nombre = _nombre;
            Operador = ECaracter.IGUAL;
			if (_valor != null){
				Parametro = new DbParametro(_nombre, _valor, DbType.Double, ParameterDirection.Input);
			}
			else{
                Parametro = new DbParametro(_nombre, DBNull.Value, DbType.Double, ParameterDirection.Input);
			}
		}

        /// <summary>
        /// Constructor por parámetros.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_not">In/NotIn</param>
        /// <param name="_valores">Lista de valores.</param>
        public ElementoQuery(String _nombre, Boolean _not, Double?[] _valores)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            Nombre = _nombre;
            Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;
            if (_valores.Length == 0)
                throw new ElementosExcepcion("La lista de valores está vacía (not in)");
            EsConsultaIn = true;
            ParametrosIn = new List<DbParametro>();
            foreach (Double? item in _valores)
            {
                if (item != null)
                {
                    DbParametro par = new DbParametro(_nombre, item, DbType.Double, ParameterDirection.Input);
                    par.IsNullable = false;
                    ParametrosIn.Add(par);
                }
                else
                {
                    DbParametro par = new DbParametro(_nombre, DBNull.Value, DbType.Double, ParameterDirection.Input);
                    par.SourceColumnNullMapping = true;
                    par.IsNullable = true;
                    ParametrosIn.Add(par);
                }
            }
        }

        /// <summary>
        /// Constructor por parámetros.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_operador">Operador: >=,>,<,<=,!=,like.</param>
        /// <param name="_valor">Valor del campo.</param>
        public ElementoQuery(String _nombre, String _operador, Double? _valor){
			if (String.IsNullOrEmpty(_nombre))
				throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
			Nombre = _nombre;
			Operador = _operador;
			if (_valor != null){
				Parametro = new DbParametro(_nombre, _valor, DbType.Double, ParameterDirection.Input);
			}
			else{
                Parametro = new DbParametro(_nombre, DBNull.Value, DbType.Double, ParameterDirection.Input);
			}
		}
        #endregion

        #region Tipo Decimal
        /// <summary>
        /// Constructor por parámetros.
        /// Operador: Igual.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_valor">Valor del campo.</param>
        public ElementoQuery(String _nombre, Decimal? _valor){
			// Decimal equality. The value is passed to DbParametro as is, with no rounding or
			// scale set here.
			if (String.IsNullOrEmpty(_nombre))
				throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
			Nombre = _nombre;
            Operador = ECaracter.IGUAL;
			if (_valor != null){
				Parametro = new DbParametro(_nombre, _valor, DbType.Decimal, ParameterDirection.Input);
			}
			else{
                Parametro = new DbParametro(_nombre, DBNull.Value, DbType.Decimal, ParameterDirection.Input);
			}
		}

        /// <summary>
        /// Constructor por parámetros.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_not">In/NotIn</param>
        /// <param name="_valores">Lista de valores.</param>
        public ElementoQuery(String _nombre, Boolean _not, Decimal?[] _valores)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            Nombre = _nombre;
            Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;
            if (_valores.Length == 0)
                throw new ElementosExcepcion("La lista de valores está vacía (not in)");
            EsConsultaIn = true;
            ParametrosIn = new List<DbParametro>();
            foreach (Decimal? item in _valores)
            {
                if (item != null)
                {
                    DbParametro par = new DbParametro(_nombre, item, DbType.Decimal, ParameterDirection.Input);
                    par.IsNullable = false;
                    ParametrosIn.Add(par);
                }
                else
                {
                    DbParametro par = new DbParametro(_nombre, DBNull.Value, DbType.Decimal, ParameterDirection.Input);
                    par.SourceColumnNullMapping = true;
                    par.IsNullable = true;
                    ParametrosIn.Add(par);
                }
            }
        }

        /// <summary>
        /// Constructor por parámetros.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_operador">Operador: >=,>,<,<=,!=,like.</param>
        /// <param name="_valor">Valor del campo.</param>
        public ElementoQuery(String _nombre, String _operador, Decimal? _valor){
			if (String.IsNullOrEmpty(_nombre))
				throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
			Nombre = _nombre;
			Operador = _operador;
			if (_valor != null){
				Parametro = new DbParametro(_nombre, _valor, DbType.Decimal, ParameterDirection.Input);
			}
			else{
                Parametro = new DbParametro(_nombre, DBNull.Value, DbType.Decimal, ParameterDirection.Input);
			}
		}
        #endregion

        #region Tipo Boolean
        /// <summary>
        /// Constructor por parámetros.
        /// Operador: Igual.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_valor">Valor del campo.</param>
        public ElementoQuery(String _nombre, Boolean? _valor){
			// Boolean equality, reached by ("campo", true). A two-argument call with a bool always
			// lands here, never on the IN overloads, which need a third array argument.
			if (String.IsNullOrEmpty(_nombre))
				throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
			Nombre = _nombre;
            Operador = ECaracter.IGUAL;
			if (_valor != null){
				Parametro = new DbParametro(_nombre, _valor, DbType.Boolean, ParameterDirection.Input);
			}
			else{
                Parametro = new DbParametro(_nombre, DBNull.Value, DbType.Boolean, ParameterDirection.Input);
			}
		}

        /// <summary>
        /// Constructor por parámetros.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_not">In/NotIn</param>
        /// <param name="_valores">Lista de valores.</param>
        public ElementoQuery(String _nombre, Boolean _not, Boolean?[] _valores)
        {
            // Here the first Boolean is the NOT flag and the array holds the values. With
            // ("activo", false, new Boolean?[] { true }) the code builds IN with one parameter
            // holding true.
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            Nombre = _nombre;
            Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;
            if (_valores.Length == 0)
                throw new ElementosExcepcion("La lista de valores está vacía (not in)");
            EsConsultaIn = true;
            ParametrosIn = new List<DbParametro>();
            foreach (Boolean? item in _valores)
            {
                if (item != null)
                {
                    DbParametro par = new DbParametro(_nombre, item, DbType.Boolean, ParameterDirection.Input);
                    par.IsNullable = false;
                    ParametrosIn.Add(par);
                }
                else
                {
                    DbParametro par = new DbParametro(_nombre, DBNull.Value, DbType.Boolean, ParameterDirection.Input);
                    par.SourceColumnNullMapping = true;
                    par.IsNullable = true;
                    ParametrosIn.Add(par);
                }
            }
        }

        /// <summary>
        /// Constructor por parámetros.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_operador">Operador: >=,>,<,<=,!=,like.</param>
        /// <param name="_valor">Valor del campo.</param>
        public ElementoQuery(String _nombre, String _operador, Boolean? _valor){
			if (String.IsNullOrEmpty(_nombre))
				throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
			Nombre = _nombre;
			Operador = _operador;
			if (_valor != null){
				Parametro = new DbParametro(_nombre, _valor, DbType.Boolean, ParameterDirection.Input);
			}
			else{
                Parametro = new DbParametro(_nombre, DBNull.Value, DbType.Boolean, ParameterDirection.Input);
			}
		}
        #endregion

        #region Tipo DateTime
        /// <summary>
        /// Constructor por parámetros.
        /// Operador: Igual.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_valor">Valor del campo.</param>
        public ElementoQuery(String _nombre, DateTime? _valor){
			// A plain, non-nullable DateTime argument also binds here, because no (String,
			// DateTime) overload exists. It is always tagged DbType.DateTime. Use the overload
			// with the extra Boolean to compare as a date only.
			if (String.IsNullOrEmpty(_nombre))
				throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
			Nombre = _nombre;
            Operador = ECaracter.IGUAL;
			if (_valor != null){
                Parametro = new DbParametro(_nombre, _valor, DbType.DateTime, ParameterDirection.Input);
			}
			else{
                Parametro = new DbParametro(_nombre, DBNull.Value, DbType.DateTime, ParameterDirection.Input);
			}
		}

        /// <summary>
        /// Constructor por parámetros.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_not">In/NotIn</param>
        /// <param name="_valores">Lista de valores.</param>
        public ElementoQuery(String _nombre, Boolean _not, DateTime?[] _valores)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            Nombre = _nombre;
            Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;
            if (_valores.Length == 0)
                throw new ElementosExcepcion("La lista de valores está vacía (not in)");
            EsConsultaIn = true;
            ParametrosIn = new List<DbParametro>();
            foreach (DateTime? item in _valores)
            {
                if (item != null)
                {
                    DbParametro par = new DbParametro(_nombre, item, DbType.DateTime, ParameterDirection.Input);
                    par.IsNullable = false;
                    ParametrosIn.Add(par);
                }
                else
                {
                    DbParametro par = new DbParametro(_nombre, DBNull.Value, DbType.DateTime, ParameterDirection.Input);
                    par.SourceColumnNullMapping = true;
                    par.IsNullable = true;
                    ParametrosIn.Add(par);
                }
            }
        }

        /// <summary>
        /// Constructor por parámetros.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_not">In/NotIn</param>
        /// <param name="_valores">Lista de valores.</param>
        /// <param name="_esFechaHora">Se toma el valor de fecha hora, no de Solo Fecha.</param>
        public ElementoQuery(String _nombre, Boolean _not, DateTime?[] _valores, Boolean _esFechaHora)
        {
            // Same as the previous IN form, except that _esFechaHora chooses DbType.DateTime when
            // true and DbType.Date when false. The choice applies to the non-null entries.
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            Nombre = _nombre;
            Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;
            if (_valores.Length == 0)
                throw new ElementosExcepcion("La lista de valores está vacía (not in)");
            EsConsultaIn = true;
            ParametrosIn = new List<DbParametro>();
            foreach (DateTime? item in _valores)
            {
                if (item != null)
                {
                    // The DbType is chosen separately for each entry but depends only on the flag,
                    // so all non-null entries share one type.
                    DbParametro par = new DbParametro(_nombre, item, _esFechaHora ? DbType.DateTime : DbType.Date, ParameterDirection.Input);
                    par.IsNullable = false;
                    ParametrosIn.Add(par);
                }
                else
                {
                    // Null entries are tagged DbType.DateTime whatever the flag, since their value
                    // is DBNull.Value anyway.
                    DbParametro par = new DbParametro(_nombre, DBNull.Value, DbType.DateTime, ParameterDirection.Input);
                    par.SourceColumnNullMapping = true;
                    par.IsNullable = true;
                    ParametrosIn.Add(par);
                }
            }
        }

        /// <summary>
        /// Constructor por parámetros.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_operador">Operador: >=,>,<,<=,!=,like.</param>
        /// <param name="_valor">Valor del campo.</param>
        public ElementoQuery(String _nombre, String _operador, DateTime? _valor){
			// Operator form for DateTime, always DbType.DateTime. A "<" with a date-only intent
			// still sends the full date and time.
			if (String.IsNullOrEmpty(_nombre))
				throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
			Nombre = _nombre;
			Operador = _operador;
			if (_valor != null){
                Parametro = new DbParametro(_nombre, _valor, DbType.DateTime, ParameterDirection.Input);
			}
			else{
                Parametro = new DbParametro(_nombre, DBNull.Value, DbType.DateTime, ParameterDirection.Input);
			}
		}
        #endregion

        #region Tipo Date(DateTime)
        /// <summary>
        /// Constructor por parámetros.
        /// Operador: Igual.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_valor">Valor del campo.</param>
        /// <param name="_esFechaHora">Se toma el valor de fecha hora, no de Solo Fecha.</param>
        public ElementoQuery(String _nombre, DateTime _valor, Boolean _esFechaHora){
			// The value is non-nullable, so there is no DBNull branch. The flag picks
			// DbType.DateTime when true and DbType.Date when false.
			if (String.IsNullOrEmpty(_nombre))
				throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
			Nombre = _nombre;
            Operador = ECaracter.IGUAL;
            // With the flag false, DbType.Date is used. With the flag true, the time portion is
            // sent as well.
            if (_esFechaHora)
            {
                Parametro = new DbParametro(_nombre, _valor, DbType.DateTime, ParameterDirection.Input);
            }
            else
            {
                Parametro = new DbParametro(_nombre, _valor, DbType.Date, ParameterDirection.Input);
            }
		}

        /// <summary>
        /// Constructor por parámetros.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_fechaInicio">Fecha de inicio.</param>
        /// <param name="_fechaFin">Fecha de fin.</param>
        public ElementoQuery(String _nombre, DateTime _fechaInicio, DateTime _fechaFin){
			// Range form. Operador is not set, because Between writes " BETWEEN ? AND ?" by
			// itself. This overload always uses DbType.DateTime. The order of the two dates is not
			// checked.
			if (String.IsNullOrEmpty(_nombre))
				throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
			Nombre = _nombre;
            // Parametro holds the lower bound and ParametroFin the upper one. They must be bound
            // in that order to match the first and second "?" of Between. Both carry the same
            // name.
            Parametro = new DbParametro(_nombre, _fechaInicio, DbType.DateTime, ParameterDirection.Input);
            ParametroFin = new DbParametro(_nombre, _fechaFin, DbType.DateTime, ParameterDirection.Input);
            
            // EsBetween marks the element as a range. Where does not read this flag, so the text
            // must come from Between.
            EsBetween = true;
		}

        /// <summary>
        /// Constructor por parámetros.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_fechaInicio">Fecha de inicio.</param>
        /// <param name="_fechaFin">Fecha de fin.</param>
        /// <param name="_esFechaHora">Se toma el valor de fecha hora, no de Solo Fecha.</param>
		public ElementoQuery(String _nombre, DateTime _fechaInicio, DateTime _fechaFin, Boolean _esFechaHora){
			// Same range form, with the flag choosing DbType.DateTime or DbType.Date for both
			// bounds together.
			if (String.IsNullOrEmpty(_nombre))
				throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
			Nombre = _nombre;
            if (_esFechaHora)
            {
                Parametro = new DbParametro(_nombre, _fechaInicio, DbType.DateTime, ParameterDirection.Input);
                ParametroFin = new DbParametro(_nombre, _fechaFin, DbType.DateTime, ParameterDirection.Input);
            }
            else
            {
                Parametro = new DbParametro(_nombre, _fechaInicio, DbType.Date, ParameterDirection.Input);
                ParametroFin = new DbParametro(_nombre, _fechaFin, DbType.Date, ParameterDirection.Input);
            }
            EsBetween = true;
		}
        #endregion

        #region Tipo String
        /// <summary>
        /// Constructor por parámetros.
        /// Tipo: Igual.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_valor">Valor del campo.</param>
        public ElementoQuery(String _nombre, String _valor){
			// An empty string is treated like null and stored as DBNull.Value. So ("nombre", "")
			// makes Where write a null test rather than comparing with "".
			if (String.IsNullOrEmpty(_nombre))
				throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
			Nombre = _nombre;
			Operador = ECaracter.IGUAL;
			// String.IsNullOrEmpty rather than a null check, so empty and null strings both take
			// the DBNull branch.
			if (!String.IsNullOrEmpty(_valor)){
                Parametro = new DbParametro(_nombre, _valor, DbType.String, ParameterDirection.Input);
			}
			else{
                Parametro = new DbParametro(_nombre, DBNull.Value, DbType.String, ParameterDirection.Input);
			}
		}

        /// <summary>
        /// Constructor por parámetros.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_not">In/NotIn</param>
        /// <param name="_valores">Lista de valores.</param>
        public ElementoQuery(String _nombre, Boolean _not, String[] _valores)
        {
            // Empty or null strings in the array become DBNull.Value entries, each still counted
            // as one "?" in the IN list.
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            Nombre = _nombre;
            Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;
            if (_valores.Length == 0)
                throw new ElementosExcepcion("La lista de valores está vacía (not in)");
            EsConsultaIn = true;
            ParametrosIn = new List<DbParametro>();
            foreach (String item in _valores)
            {
                if (!String.IsNullOrEmpty(item))
                {
                    DbParametro par = new DbParametro(_nombre, item, DbType.String, ParameterDirection.Input);
                    par.IsNullable = false;
                    ParametrosIn.Add(par);
                }
                else
                {
                    DbParametro par = new DbParametro(_nombre, DBNull.Value, DbType.String, ParameterDirection.Input);
                    par.SourceColumnNullMapping = true;
                    par.IsNullable = true;
                    ParametrosIn.Add(par);
                }
            }
        }

        /// <summary>
        /// Constructor por parámetros.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_operador">Operador: >=,>,<,<=,!=,like.</param>
        /// <param name="_valor">Valor del campo.</param>
        public ElementoQuery(String _nombre, String _operador, String _valor){
			// With an operator such as like, the pattern text, wildcards included, is bound as the
			// parameter value. Only "?" appears in the SQL text. An empty pattern becomes a null
			// test.
			if (String.IsNullOrEmpty(_nombre))
				throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
			Nombre = _nombre;
			Operador = _operador;
			if (!String.IsNullOrEmpty(_valor)){
                Parametro = new DbParametro(_nombre, _valor, DbType.String, ParameterDirection.Input);
			}
			else{
                Parametro = new DbParametro(_nombre, DBNull.Value, DbType.String, ParameterDirection.Input);
			}
		}
        #endregion

        #region Tipo Binary
        /// <summary>
        /// Constructor por parámetros.
        /// Tipo: Igual.
        /// </summary>
        /// <param name="_nombre">Nombre del campo.</param>
        /// <param name="_valor">Valor del campo.</param>
        public ElementoQuery(String _nombre, Byte[] _valor){
			// Binary equality. Here IsNullable and SourceColumnNullMapping are set on the single
			// parameter. The other single-value constructors do not do this.
			if (String.IsNullOrEmpty(_nombre))
				throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
			Nombre = _nombre;
			Operador = ECaracter.IGUAL;
			if (_valor != null){
                Parametro = new DbParametro(_nombre, _valor, DbType.Binary, ParameterDirection.Input);
                // An empty but non-null array is not treated as null. It is bound as a zero-length
                // binary value.
                Parametro.IsNullable = false;
			}
			else{
                Parametro = new DbParametro(_nombre, DBNull.Value, DbType.Binary, ParameterDirection.Input);
                Parametro.SourceColumnNullMapping = true;
                Parametro.IsNullable = true;
			}
		}
        #endregion
        #endregion
        #region Propiedades

        /// <summary>
        /// Wraps the field in Funcion when one is set and appends Alias after ECaracter.AS when one
        /// is set. Parameters and Operador play no part here.
        /// </summary>
        public override string Select
        {
            get
            {
                String Resultado = String.Empty;

                // With Funcion "max" and Nombre "importe", the text is "max" + PAR_OPEN +
                // "importe" + PAR_CLOSE.
                if (String.IsNullOrEmpty(Funcion))
                    Resultado = Nombre;
                else
                    Resultado = Funcion + ECaracter.PAR_OPEN + Nombre + ECaracter.PAR_CLOSE;

                // The alias is appended after any function wrapping, so it names the whole
                // expression.
                if (!String.IsNullOrEmpty(Alias))
                    Resultado = Resultado + ECaracter.AS + Alias;

                return Resultado;
            }
        }

        /// <summary>
        /// Returns the column name, a "?" marker and the element's single Parameter. It is built
        /// fresh on each read.
        /// </summary>
        public override DatosInsert Insert
        {
            get
            {
                DatosInsert Datos = new DatosInsert();
                Datos.Campo = Nombre;
                // Always a placeholder. A null value is inserted through the DBNull parameter, not
                // written as the literal null.
                Datos.Valor = "?";
                Datos.Parametro = Parametro;
                return Datos;
            }
        }

        /// <summary>
        /// Always written as name, ECaracter.IGUAL, "?". Operador, Funcion and the null-test
        /// rewriting in Where are not used, so a null value is assigned through its DBNull
        /// parameter.
        /// </summary>
        public override String Update
        {
            get
            {
                String Resultado = String.Empty;

                // The caller must bind Parametro for this "?" in the same position as the
                // assignment appears in the statement.
                Resultado = Nombre + ECaracter.IGUAL + "?";

                return Resultado;
            }
        }

        /// <summary>
        /// Rendering depends on Tipo. For ELEMENTO it then depends on EsConsultaIn. A Tipo not
        /// handled by the switch yields an empty string.
        /// </summary>
        public override String Where
        {
            get
            {
                String Resultado = String.Empty;

                // The switch reads Tipo without checking Nombre, so parenthesis elements built
                // with only a kind are handled here.
                switch (Tipo)
                {
                    case ETipoElemento.ELEMENTO:
                        // Single-value comparison. The function wrapping mirrors Select but
                        // without Alias.
                        if (!EsConsultaIn)
                        {
                            if (String.IsNullOrEmpty(Funcion))
                                Resultado = Nombre;
                            else
                                Resultado = Funcion + ECaracter.PAR_OPEN + Nombre + ECaracter.PAR_CLOSE;

                            // A null value (from a null argument, or an empty or null string) is
                            // written as a null test rather than bound as a parameter. IGUAL
                            // becomes " is null", so a field "edad" gives "edad is null". A
                            // not-equal operator becomes " is not null". Any other operator is
                            // written as given in front of " null". No "?" is emitted in this branch.
                            if (Parametro.Value == DBNull.Value)
                            {
                                Resultado += OperadorNulo(Operador) + " null";
                            }
                            else
                            {
                                // The operator text goes directly between the field and the "?".
                                // With Operador ">" and Nombre "edad" the result is "edad>?".
                                Resultado += Operador;
                                Resultado += "?";
                            }
                        }
                        else {
                            if (String.IsNullOrEmpty(Funcion))
                                Resultado = Nombre;
                            else
                                Resultado = Funcion + ECaracter.PAR_OPEN + Nombre + ECaracter.PAR_CLOSE;

                            // List form. Operador is written first, then PAR_OPEN, then one "?"
                            // per parameter separated by commas.
                            Resultado = Resultado + Operador + ECaracter.PAR_OPEN;

                            // The item itself is unused. Only the count matters, so three values
                            // give "?,?,?" and the three parameters must be bound in list order.
                            foreach (DbParametro item in ParametrosIn)
                            {
                                Resultado += "?,";
                            }
                            // Removes the trailing comma. This is only correct because the
                            // constructors reject empty arrays. An empty ParametrosIn would
                            // instead strip the last character of PAR_OPEN.
                            Resultado = Resultado.Remove(Resultado.Length - 1, 1);
                            Resultado += ECaracter.PAR_CLOSE;
                        }
                        break;

                    // Parenthesis elements contribute only their bracket text and bind no
                    // parameters.
                    case ETipoElemento.PARENTESIS_ABRIR:
                        Resultado = ECaracter.PAR_OPEN;
                        break;

                    case ETipoElemento.PARENTESIS_CERRAR:
                        Resultado = ECaracter.PAR_CLOSE;
                        break;
                }

                // For an ELEMENTO, the caller binds Parametro when the text ends in "?". For list
                // elements it binds the whole of ParametrosIn. A null test binds nothing.
                return Resultado;
            }
        }

        /// <summary>
        /// This uses the same field and function text as Where, followed by the range.
        /// </summary>
        public override String Between
        {
            // Reads only Nombre and Funcion. EsBetween is not checked here, so a non-range element
            // would produce text whose second "?" has no ParametroFin to bind.
            get
            {
                String Resultado = String.Empty;

                if (String.IsNullOrEmpty(Funcion))
                    Resultado = Nombre;
                else
                    Resultado = Funcion + ECaracter.PAR_OPEN + Nombre + ECaracter.PAR_CLOSE;
                
                // The first "?" takes Parametro, the lower bound, and the second takes
                // ParametroFin, the upper bound. SQL BETWEEN includes both ends.
                Resultado += " BETWEEN ? AND ?";

                return Resultado;
            }
        }

        
        /// <summary>
        /// Starts false and becomes true only in the two range constructors. The setter is
        /// protected, so it cannot change after construction from outside the class hierarchy.
        /// </summary>
        private Boolean esBetween;
        public override Boolean EsBetween {
            get {
                return esBetween;
            }
            protected set {
                esBetween = value;
            }
        }

        
        /// <summary>
        /// Starts false and becomes true only in the array constructors. Where uses it to choose
        /// between a single "?" and a parenthesised list.
        /// </summary>
        private Boolean esConsultaIn;
        public override Boolean EsConsultaIn {
            get {
                return esConsultaIn;
            }
            protected set {
                esConsultaIn = value;
            }
        }
        #endregion
    }
}
