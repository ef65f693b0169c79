/*
 * Represents one piece of a SQL Server statement: a column, a condition with typed input
 * parameters, or an opening or closing parenthesis. It renders that piece as text for SELECT,
 * INSERT, UPDATE, WHERE or BETWEEN clauses. Each constructor fixes the element's state once: the
 * column name, an operator string, an optional function and alias, and either a single parameter,
 * a start and end pair, or a list of parameters for IN and NOT IN. The getter-only text properties
 * build their strings from that state on every read, writing "@" plus the parameter name wherever
 * a value belongs, so values travel as parameters and never as literals. A caller builds the
 * elements, reads the property that fits the clause it is writing, and attaches the DbParametro
 * objects to its command. Which property is usable depends on the constructor chosen, because each
 * property reads only some of the fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using AD.Clases.Comun;
using Excepciones;


namespace AD.Clases.SQLServer
{
    /// <summary>
    /// Every field is assigned in a constructor, and none of the text properties changes any state.
    /// Reading Select, Where or the others any number of times, in any order, gives the same text,
    /// as long as the caller does not alter the parameters it was handed.
    /// </summary>
    public sealed class ElementoQuery : ElementoQueryBase
    {
        /// <summary>
        /// Set only by the two date-range constructors. It tells Between that ParametroFin exists.
        /// </summary>
        private bool esBetween;
        public override bool EsBetween
        {
            get { return this.esBetween; }
            protected set { this.esBetween = value; }
        }

        /// <summary>
        /// Set only by the list constructors. It tells Where to read ParametrosIn and ignore
        /// Parametro, which those constructors never set.
        /// </summary>
        private bool esConsultaIn;
        /// <summary>
        /// Where checks this first. True sends it down the list branch, which loops over
        /// ParametrosIn. False sends it down the single-value branch, which reads Parametro.Value.
        /// </summary>
        public override bool EsConsultaIn
        {
            get { return this.esConsultaIn; }
            protected set { this.esConsultaIn = value; }
        }

        /* Constructores */
        public ElementoQuery(ETipoElemento _signo)
        {
            // This is the only constructor that assigns Tipo. It sets no name, operator or
            // parameter, so it suits the parenthesis markers. For those markers, Select, Update
            // and Where return the bare bracket constant from ECaracter, and Insert returns null.
            Tipo = _signo;
        }

        #region Construtor de un elemento normal
        /// <summary>
        /// Builds an element for column lists. It has no parameter, so it supports Select. Insert,
        /// Update and the non-IN Where read Parametro and would fail on this element.
        /// </summary>
        public ElementoQuery(String _nombre)
        {
            // The same guard opens every constructor that takes a name. Null or "" throws
            // ElementosExcepcion before any field is set. A name made only of spaces passes,
            // because IsNullOrEmpty does not trim.
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
                Nombre = _nombre;
        }
        #endregion

        #region Constructores para los campos de tipo where

        #region byte
        /// <summary>
        /// Equality test against a binary column, with the array passed as the parameter value and
        /// typed Binary. For example, ("t.foto", null) keeps the column "t.foto" and gets a DBNull
        /// parameter named "tfoto". A non-null array gets the same name with IsNullable false.
        /// </summary>
        public ElementoQuery(String _nombre, Byte[] _valor)
        {
            /* esta implementación siempre será una igualdad */
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = ECaracter.IGUAL;
                if (_valor != null)
                {
                    // The parameter name is the column name with every dot removed, so "t.col"
                    // becomes "tcol". The qualified name would not be a valid parameter name. Two
                    // columns that differ only in their dots, such as "a.bc" and "ab.c", end up
                    // with the same parameter.
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Binary, ParameterDirection.Input);
                    // IsNullable false marks a real value. The null branch below flips it and also
                    // sets SourceColumnNullMapping. Every other constructor repeats this same pair
                    // of settings for its own type.
                    Parametro.IsNullable = false;
                }
                else
                {
                    // A null array becomes DBNull.Value and the parameter is marked nullable.
                    // Where then writes "is null" instead of a placeholder.
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Binary, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }
        #endregion

        #region string
        /// <summary>
        /// Equality test for text, with the value typed as String. With ("c.codigo", "A1") the
        /// element keeps the column "c.codigo" and a parameter named "ccodigo" holding "A1". With
        /// ("c.codigo", "") the parameter holds DBNull.Value instead, typed String all the same.
        /// </summary>
        public ElementoQuery(String _nombre, String _valor)
        {
            /* esta implementación siempre será una igualdad */
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = ECaracter.IGUAL;
                // An empty string is treated the same as null. It becomes DBNull.Value, so a
                // search for an empty string turns into "is null" and can never match a column
                // holding ''.
                if (!String.IsNullOrEmpty(_valor))
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.String, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.String, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }

        /// <summary>
        /// Builds an IN or NOT IN list, with _not choosing NOT IN. A null array throws on Length
        /// before the empty check. An empty array is rejected, because "x in ()" is not valid SQL.
        /// </summary>
        public ElementoQuery(String _nombre, Boolean _not, String[] _valores)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                // The operator text is chosen from the flag here. The empty-list check that
                // follows applies to both IN and NOT IN, even though the message names only "not
                // in".
                Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;
                if (_valores.Length == 0)
                    throw new ElementosExcepcion("La lista de valores está vacía (not in)");
                else
                {
                    /* carga de atributos */
                    EsConsultaIn = true;
                    // Each element gets its own list. Entries are added in array order, and Where
                    // writes the placeholders in that same order.
                    ParametrosIn = new List<DbParametro>();
                    foreach (String valor in _valores)
                    {
                        DbParametro parametro;
                        // A null or empty entry is added as DBNull.Value. Inside an IN list that
                        // placeholder never equals any row. Inside a NOT IN list, a null makes the
                        // whole condition match no rows.
                        if (!String.IsNullOrEmpty(valor))
                        {
                            // Each entry becomes a separate DbParametro object even though all of
                            // them share one name. A caller can still reach each value on its own
                            // through ParametrosIn.
                            parametro = new DbParametro(_nombre.Replace(".", ""), valor, DbType.String, ParameterDirection.Input);
                            parametro.IsNullable = false;
                        }
                        else
                        {
                            parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.String, ParameterDirection.Input);
                            parametro.SourceColumnNullMapping = true;
                            parametro.IsNullable = true;
                        }
                        ParametrosIn.Add(parametro);
                    }
                }
            }
        }

        /// <summary>
        /// The operator text is stored as given and put straight between the column and the
        /// placeholder. It must carry its own spacing, as the ECaracter constants are expected to.
        /// </summary>
        public ElementoQuery(String _nombre, String _operador, String _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = _operador;
                // Null and "" both take the null branch, whatever the operator. For example,
                // ("t.n", ">", "") leaves Where with no placeholder, and Where hands ">" to
                // OperadorNulo.
                if (!String.IsNullOrEmpty(_valor))
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.String, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.String, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }

        /// <summary>
        /// The function wraps the column as "FUNC(col)" in Select and Where. The alias is added
        /// after it with AS in Select.
        /// </summary>
        public ElementoQuery(String _nombre, String _funcion, String _alias, String _operador, String _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                // Funcion and Alias are kept as given, null included. Select tests both with
                // IsNullOrEmpty, and Where tests only Funcion, so null and "" both mean none. The
                // parameter name still comes from the column alone: ("t.fecha", "YEAR", "anio",
                // ...) names its parameter "tfecha", not after the function or the alias.
                Funcion = _funcion;
                Alias = _alias;
                Operador = _operador;
                if (!String.IsNullOrEmpty(_valor))
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.String, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.String, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }
        #endregion

        #region short
        /// <summary>
        /// Leaves Tipo at its default. Select, Insert, Update and Where only produce output when
        /// Tipo is ELEMENTO.
        /// </summary>
        public ElementoQuery(String _nombre, Int16? _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                // Fixed equality, as in the other single-value constructors. The overloads that
                // take an operator string are the way to compare with anything else.
                Operador = ECaracter.IGUAL;
                // A null argument has HasValue false and goes to the DBNull branch. The parameter
                // type stays Int16 in both branches.
                if (_valor.HasValue)
                {
                    // The nullable value is passed boxed as it is. Because HasValue is true, the
                    // box holds the underlying number, never null.
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Int16, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int16, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }

        /// <summary>
        /// IN or NOT IN over Int16 values. With ("t.n", true, new Int16?[] { 1, null }) the
        /// operator is NOT_IN and ParametrosIn holds two parameters, both named "tn". The first
        /// holds 1. The second holds DBNull.Value with IsNullable true.
        /// </summary>
        public ElementoQuery(String _nombre, Boolean _not, Int16?[] _valores)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;
                if (_valores.Length == 0)
                    throw new ElementosExcepcion("La lista de valores está vacía (not in)");
                else
                {
                    /* carga de atributos */
                    EsConsultaIn = true;
                    ParametrosIn = new List<DbParametro>();
                    foreach (Int16? valor in _valores)
                    {
                        DbParametro parametro;
                        if (valor.HasValue)
                        {
                            parametro = new DbParametro(_nombre.Replace(".", ""), valor, DbType.Int16, ParameterDirection.Input);
                            parametro.IsNullable = false;
                        }
                        else
                        {
                            parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int16, ParameterDirection.Input);
                            parametro.SourceColumnNullMapping = true;
                            parametro.IsNullable = true;
                        }
                        ParametrosIn.Add(parametro);
                    }
                }
            }
        }

        public ElementoQuery(String _nombre, String _operador, Int16? _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = _operador;
                if (_valor.HasValue)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Int16, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int16, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }

        /// <summary>
        /// Int16 comparison on a function of the column, following the same steps as the string
        /// version above. Where wraps the column in Funcion before it appends the operator, and
        /// only Select uses the alias.
        /// </summary>
        public ElementoQuery(String _nombre, String _funcion, String _alias, String _operador, Int16? _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Funcion = _funcion;
                Alias = _alias;
                Operador = _operador;
                if (_valor.HasValue)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Int16, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int16, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }
        #endregion

        #region int
        /// <summary>
        /// Int32 equality, with the same steps as the Int16 version and the parameter typed Int32.
        /// ("t.id", 7) gives the column "t.id" and a parameter "tid" holding 7. ("t.id", null)
        /// gives "tid" holding DBNull.Value.
        /// </summary>
        public ElementoQuery(String _nombre, Int32? _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = ECaracter.IGUAL;
                if (_valor.HasValue)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Int32, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int32, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }

        /// <summary>
        /// Int32 list for IN or NOT IN. Each Int32? entry is checked on its own, so { 3, null, 5 }
        /// yields three parameters, with the middle one DBNull. Where then writes three
        /// placeholders in that order.
        /// </summary>
        public ElementoQuery(String _nombre, Boolean _not, Int32?[] _valores)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;
                if (_valores.Length == 0)
                    throw new ElementosExcepcion("La lista de valores está vacía (not in)");
                else
                {
                    /* carga de atributos */
                    EsConsultaIn = true;
                    ParametrosIn = new List<DbParametro>();
                    foreach (Int32? valor in _valores)
                    {
                        DbParametro parametro;
                        if (valor.HasValue)
                        {
                            parametro = new DbParametro(_nombre.Replace(".", ""), valor, DbType.Int32, ParameterDirection.Input);
                            parametro.IsNullable = false;
                        }
                        else
                        {
                            parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int32, ParameterDirection.Input);
                            parametro.SourceColumnNullMapping = true;
                            parametro.IsNullable = true;
                        }
                        ParametrosIn.Add(parametro);
                    }
                }
            }
        }

        public ElementoQuery(String _nombre, String _operador, Int32? _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = _operador;
                if (_valor.HasValue)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Int32, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int32, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }

        public ElementoQuery(String _nombre, String _funcion, String _alias, String _operador, Int32? _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Funcion = _funcion;
                Alias = _alias;
                Operador = _operador;
                if (_valor.HasValue)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Int32, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int32, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }
        #endregion

        #region long
        /// <summary>
        /// Int64 equality, typed Int64. When a value is present, the boxed nullable carries the
        /// number. A missing value becomes DBNull.
        /// </summary>
        public ElementoQuery(String _nombre, Int64? _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = ECaracter.IGUAL;
                if (_valor.HasValue)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Int64, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int64, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }

        /// <summary>
        /// Int64 list for IN or NOT IN, where _not true chooses NOT_IN. Every parameter is typed
        /// Int64, so a DBNull entry has the same type as the entries around it.
        /// </summary>
        public ElementoQuery(String _nombre, Boolean _not, Int64?[] _valores)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;
                if (_valores.Length == 0)
                    throw new ElementosExcepcion("La lista de valores está vacía (not in)");
                else
                {
                    /* carga de atributos */
                    EsConsultaIn = true;
                    ParametrosIn = new List<DbParametro>();
                    foreach (Int64? valor in _valores)
                    {
                        DbParametro parametro;
                        if (valor.HasValue)
                        {
                            parametro = new DbParametro(_nombre.Replace(".", ""), valor, DbType.Int64, ParameterDirection.Input);
                            parametro.IsNullable = false;
                        }
                        else
                        {
                            parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int64, ParameterDirection.Input);
                            parametro.SourceColumnNullMapping = true;
                            parametro.IsNullable = true;
                        }
                        ParametrosIn.Add(parametro);
                    }
                }
            }
        }

        /// <summary>
        /// Int64 comparison with an operator chosen by the caller. The parameter name comes from
        /// the column only, so two elements on one column in the same statement, such as a "&gt;="
        /// and a "&lt;=" bound, produce the same placeholder name. The date-range constructors
        /// avoid this for their end value with the "_fin" suffix.
        /// </summary>
        public ElementoQuery(String _nombre, String _operador, Int64? _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = _operador;
                if (_valor.HasValue)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Int64, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int64, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }

        /// <summary>
        /// Int64 comparison on a function of the column. Funcion is written only when it is neither
        /// null nor empty. Passing null here behaves like the operator overload above, except that
        /// Select still adds the alias.
        /// </summary>
        public ElementoQuery(String _nombre, String _funcion, String _alias, String _operador, Int64? _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Funcion = _funcion;
                Alias = _alias;
                Operador = _operador;
                if (_valor.HasValue)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Int64, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Int64, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }
        #endregion

        #region double
        /// <summary>
        /// Double equality, typed Double. An equality on floating-point numbers matches only the
        /// exact stored value, so a number rounded elsewhere may find no row. The operator
        /// overloads allow a range test instead.
        /// </summary>
        public ElementoQuery(String _nombre, Double? _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = ECaracter.IGUAL;
                if (_valor.HasValue)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Double, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Double, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }

        /// <summary>
        /// Double list for IN or NOT IN. Null entries become DBNull parameters typed Double, and
        /// present entries carry the boxed number.
        /// </summary>
        public ElementoQuery(String _nombre, Boolean _not, Double?[] _valores)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;
                if (_valores.Length == 0)
                    throw new ElementosExcepcion("La lista de valores está vacía (not in)");
                else
                {
                    /* carga de atributos */
                    EsConsultaIn = true;
                    ParametrosIn = new List<DbParametro>();
                    foreach (Double? valor in _valores)
                    {
                        DbParametro parametro;
                        if (valor.HasValue)
                        {
                            parametro = new DbParametro(_nombre.Replace(".", ""), valor, DbType.Double, ParameterDirection.Input);
                            parametro.IsNullable = false;
                        }
                        else
                        {
                            parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Double, ParameterDirection.Input);
                            parametro.SourceColumnNullMapping = true;
                            parametro.IsNullable = true;
                        }
                        ParametrosIn.Add(parametro);
                    }
                }
            }
        }

        public ElementoQuery(String _nombre, String _operador, Double? _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = _operador;
                if (_valor.HasValue)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Double, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Double, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }

        /// <summary>
        /// Double comparison on a function of the column. Only the column name feeds the parameter
        /// name, so the function and the alias never change the placeholder.
        /// </summary>
        public ElementoQuery(String _nombre, String _funcion, String _alias, String _operador, Double? _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Funcion = _funcion;
                Alias = _alias;
                Operador = _operador;
                if (_valor.HasValue)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Double, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Double, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }
        #endregion

        #region decimal
        /// <summary>
        /// Decimal equality, typed Decimal. ("t.precio", 9.99m) yields a parameter "tprecio"
        /// holding 9.99. A null argument yields "tprecio" holding DBNull.Value.
        /// </summary>
        public ElementoQuery(String _nombre, Decimal? _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = ECaracter.IGUAL;
                if (_valor.HasValue)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Decimal, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Decimal, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }

        /// <summary>
        /// Decimal list for IN or NOT IN. The operator is taken from _not before the empty check
        /// runs. Each entry becomes its own Decimal parameter, in array order.
        /// </summary>
        public ElementoQuery(String _nombre, Boolean _not, Decimal?[] _valores)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;
                if (_valores.Length == 0)
                    throw new ElementosExcepcion("La lista de valores está vacía (not in)");
                else
                {
                    /* carga de atributos */
                    EsConsultaIn = true;
                    ParametrosIn = new List<DbParametro>();
                    foreach (Decimal? valor in _valores)
                    {
                        DbParametro parametro;
                        if (valor.HasValue)
                        {
                            parametro = new DbParametro(_nombre.Replace(".", ""), valor, DbType.Decimal, ParameterDirection.Input);
                            parametro.IsNullable = false;
                        }
                        else
                        {
                            parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Decimal, ParameterDirection.Input);
                            parametro.SourceColumnNullMapping = true;
                            parametro.IsNullable = true;
                        }
                        ParametrosIn.Add(parametro);
                    }
                }
            }
        }

        /// <summary>
        /// Decimal comparison with an operator chosen by the caller. As in the other overloads, a
        /// null value writes no placeholder, and Where passes the stored operator to OperadorNulo.
        /// </summary>
        public ElementoQuery(String _nombre, String _operador, Decimal? _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = _operador;
                if (_valor.HasValue)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Decimal, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Decimal, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }

        /// <summary>
        /// Decimal comparison on a function of the column. It is stored the same way as the Int32
        /// and Double versions, with only the parameter type changed.
        /// </summary>
        public ElementoQuery(String _nombre, String _funcion, String _alias, String _operador, Decimal? _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Funcion = _funcion;
                Alias = _alias;
                Operador = _operador;
                if (_valor.HasValue)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Decimal, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Decimal, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }
        #endregion

        #region boolean
        /// <summary>
        /// Boolean equality, typed Boolean, which SQL Server receives as a bit. With ("t.activo",
        /// true) the parameter "tactivo" holds true. With null it holds DBNull.Value, and Where
        /// takes its null branch.
        /// </summary>
        public ElementoQuery(String _nombre, Boolean? _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = ECaracter.IGUAL;
                if (_valor.HasValue)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Boolean, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Boolean, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }

        /// <summary>
        /// Boolean list for IN or NOT IN. Every entry is typed Boolean, null entries included, and
        /// the entries keep their array order.
        /// </summary>
        public ElementoQuery(String _nombre, Boolean _not, Boolean?[] _valores)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;
                if (_valores.Length == 0)
                    throw new ElementosExcepcion("La lista de valores está vacía (not in)");
                else
                {
                    /* carga de atributos */
                    EsConsultaIn = true;
                    ParametrosIn = new List<DbParametro>();
                    foreach (Boolean? valor in _valores)
                    {
                        DbParametro parametro;
                        if (valor.HasValue)
                        {
                            parametro = new DbParametro(_nombre.Replace(".", ""), valor, DbType.Boolean, ParameterDirection.Input);
                            parametro.IsNullable = false;
                        }
                        else
                        {
                            parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Boolean, ParameterDirection.Input);
                            parametro.SourceColumnNullMapping = true;
                            parametro.IsNullable = true;
                        }
                        ParametrosIn.Add(parametro);
                    }
                }
            }
        }

        /// <summary>
        /// Boolean comparison with an operator chosen by the caller. A present value is written as
        /// the column, the operator text and "@" plus the dot-free name.
        /// </summary>
        public ElementoQuery(String _nombre, String _operador, Boolean? _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = _operador;
                if (_valor.HasValue)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Boolean, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Boolean, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }

        /// <summary>
        /// Boolean comparison on a function of the column, following the same steps as the other
        /// function overloads.
        /// </summary>
        public ElementoQuery(String _nombre, String _funcion, String _alias, String _operador, Boolean? _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Funcion = _funcion;
                Alias = _alias;
                Operador = _operador;
                if (_valor.HasValue)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Boolean, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.Boolean, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }
        #endregion

        #region DateTime
        /// <summary>
        /// Date-time equality, typed DateTime, so the time of day is part of the comparison. A
        /// value at midnight does not match a row stored later that same day. The overload with
        /// _esFechaHora further down offers a date-only parameter.
        /// </summary>
        public ElementoQuery(String _nombre, DateTime? _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = ECaracter.IGUAL;
                if (_valor.HasValue)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.DateTime, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.DateTime, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }

        /// <summary>
        /// Date-time list for IN or NOT IN. Every parameter is typed DateTime, present values
        /// included, so entries are compared together with their time of day. The next overload
        /// adds the date-only option.
        /// </summary>
        public ElementoQuery(string _nombre, bool _not, DateTime?[] _valores)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;
                if (_valores.Length == 0)
                    throw new ElementosExcepcion("La lista de valores está vacía (not in)");
                else
                {
                    /* carga de atributos */
                    EsConsultaIn = true;
                    ParametrosIn = new List<DbParametro>();
                    foreach (DateTime? valor in _valores)
                    {
                        DbParametro parametro;
                        if (valor.HasValue)
                        {
                            parametro = new DbParametro(_nombre.Replace(".", ""), valor, DbType.DateTime, ParameterDirection.Input);
                            parametro.IsNullable = false;
                        }
                        else
                        {
                            parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.DateTime, ParameterDirection.Input);
                            parametro.SourceColumnNullMapping = true;
                            parametro.IsNullable = true;
                        }
                        ParametrosIn.Add(parametro);
                    }
                }
            }
        }

        /// <summary>
        /// Same as the list above, except that _esFechaHora = false sends each present value as a
        /// date only. Rows are then compared by day instead of by exact time.
        /// </summary>
        public ElementoQuery(string _nombre, bool _not, DateTime?[] _valores, bool _esFechaHora)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = _not ? ECaracter.NOT_IN : ECaracter.IN;
                if (_valores.Length == 0)
                    throw new ElementosExcepcion("La lista de valores está vacía (not in)");
                else
                {
                    /* carga de atributos */
                    EsConsultaIn = true;
                    ParametrosIn = new List<DbParametro>();
                    foreach (DateTime? valor in _valores)
                    {
                        DbParametro parametro;
                        if (valor.HasValue)
                        {
                            // The date-only type applies only to non-null values. Null entries
                            // keep the date-time type whatever _esFechaHora says.
                            parametro = new DbParametro(_nombre.Replace(".", ""), valor, _esFechaHora ? DbType.DateTime : DbType.Date, ParameterDirection.Input);
                            parametro.IsNullable = false;
                        }
                        else
                        {
                            parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.DateTime, ParameterDirection.Input);
                            parametro.SourceColumnNullMapping = true;
                            parametro.IsNullable = true;
                        }
                        ParametrosIn.Add(parametro);
                    }
                }
            }
        }

        public ElementoQuery(String _nombre, String _operador, DateTime? _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Operador = _operador;
                if (_valor.HasValue)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.DateTime, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.DateTime, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }

        /// <summary>
        /// Date-time comparison on a function of the column. Where writes the function around the
        /// column, and the parameter stays typed DateTime whatever the function returns.
        /// </summary>
        public ElementoQuery(String _nombre, String _funcion, String _alias, String _operador, DateTime? _valor)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                Funcion = _funcion;
                Alias = _alias;
                Operador = _operador;
                if (_valor.HasValue)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.DateTime, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), DBNull.Value, DbType.DateTime, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }

        /// <summary>
        /// Takes a non-nullable date, so this constructor always produces a placeholder and never
        /// "is null". The flag only picks the date-time or the date-only parameter type.
        /// </summary>
        public ElementoQuery(String _nombre, DateTime _valor, bool _esFechaHora)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                // Only equality is possible here. For other comparisons on a date, use the
                // operator overloads, which always type the value as DateTime.
                Operador = ECaracter.IGUAL;
                // Even when the value is typed as a date, the parameter is flagged as nullable.
                // The value itself is never null here, because a non-nullable DateTime is passed
                // in.
                if (_esFechaHora)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.DateTime, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _valor, DbType.Date, ParameterDirection.Input);
                    Parametro.SourceColumnNullMapping = true;
                    Parametro.IsNullable = true;
                }
            }
        }

        /// <summary>
        /// Builds a BETWEEN range with both ends typed as date-time. Neither end may be null, so no
        /// null branch is needed. The operator stays unset because Between writes its own keyword.
        /// </summary>
        public ElementoQuery(String _nombre, DateTime _fechaInicio, DateTime _fechaFin)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                // The start date goes into Parametro. Insert, Update and the single-value Where
                // would therefore see only the start date. Between is the property that reads both
                // ends.
                Parametro = new DbParametro(_nombre.Replace(".", ""), _fechaInicio, DbType.DateTime, ParameterDirection.Input);
                Parametro.IsNullable = false;
                ParametroFin = new DbParametro(_nombre.Replace(".", "") + "_fin", _fechaFin, DbType.DateTime, ParameterDirection.Input);
                ParametroFin.IsNullable = false;
                // This is set only after both parameters exist, so whenever the flag is true,
                // Between finds ParametroFin already in place. No check compares the two dates. If
                // the start is later than the end, SQL Server's BETWEEN matches no row.
                EsBetween = true;
            }
        }

        /// <summary>
        /// Same as the date-time range above, but _esFechaHora = false types both ends as dates,
        /// which drops the time of day before the comparison.
        /// </summary>
        public ElementoQuery(String _nombre, DateTime _fechaInicio, DateTime _fechaFin, Boolean _esFechaHora)
        {
            if (String.IsNullOrEmpty(_nombre))
                throw new ElementosExcepcion("El Nombre del elemento está a NULL o vacío (ElementoQuery).");
            else
            {
                Nombre = _nombre;
                // Both branches build the same pair and differ only in the DbType. Unlike the
                // single-date overload, the date-only branch here keeps IsNullable false on both
                // ends.
                if (_esFechaHora)
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _fechaInicio, DbType.DateTime, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                    ParametroFin = new DbParametro(_nombre.Replace(".", "") + "_fin", _fechaFin, DbType.DateTime, ParameterDirection.Input);
                    ParametroFin.IsNullable = false;
                }
                else
                {
                    Parametro = new DbParametro(_nombre.Replace(".", ""), _fechaInicio, DbType.Date, ParameterDirection.Input);
                    Parametro.IsNullable = false;
                    ParametroFin = new DbParametro(_nombre.Replace(".", "") + "_fin", _fechaFin, DbType.Date, ParameterDirection.Input);
                    ParametroFin.IsNullable = false;
                }
                EsBetween = true;
            }
        }
        #endregion
        #endregion

        #region propiedades para obtener las partes del query segun el tipo de campo
        /// <summary>
        /// Gives the column text for a SELECT list. The column is wrapped in the function if one is
        /// set, then followed by AS and the alias. Parenthesis elements return the bare bracket,
        /// and other types return an empty string.
        /// </summary>
        public override String Select
        {
            get 
            {
                // The text starts empty, so a Tipo outside the three cases falls through and
                // yields "".
                String elementoSelect = String.Empty;
                switch (Tipo)
                {
                    case ETipoElemento.ELEMENTO:
                        // Select reads neither Parametro nor the flags, so it works for elements
                        // from every constructor, the column-only one included. For example,
                        // Nombre "t.importe" with Funcion "SUM" and Alias "total" gives SUM, the
                        // opening bracket, "t.importe", the closing bracket, then AS and "total".
                        // The spacing comes from the ECaracter constants.
                        if (String.IsNullOrEmpty(Funcion))
                            elementoSelect = Nombre;
                        else
                            elementoSelect = Funcion + ECaracter.PAR_OPEN + Nombre + ECaracter.PAR_CLOSE;
                        /* nombre de la columna */
                        if (!String.IsNullOrEmpty(Alias))
                            elementoSelect += ECaracter.AS + Alias;
                    break;
                    // Parenthesis elements give the bare bracket in every text property except
                    // Insert, so conditions can be grouped in the order the elements are listed.
                    case ETipoElemento.PARENTESIS_ABRIR:
                        elementoSelect = ECaracter.PAR_OPEN;
                    break;
                    case ETipoElemento.PARENTESIS_CERRAR:
                        elementoSelect = ECaracter.PAR_CLOSE;
                    break;
                }
                return elementoSelect;
            }
        }

        /// <summary>
        /// Returns null for any type other than ELEMENTO, so a caller building INSERT column and
        /// value lists must skip null results. The value text is the placeholder, never the literal
        /// value.
        /// </summary>
        public override DatosInsert Insert
        {
            get 
            {
                // The object is created before the switch, but the default case returns null
                // rather than this empty instance.
                DatosInsert datos = new DatosInsert();
                switch (Tipo)
                {
                    case ETipoElemento.ELEMENTO:
                        datos.Campo = Nombre;
                        // The placeholder uses the dot-free parameter name, while the column keeps
                        // its dots. So "t.col" pairs with "@tcol".
                        datos.Valor = "@" + Parametro.ParameterName;
                        // The caller receives the same DbParametro the element holds, so it can
                        // add it to its command together with the column and placeholder text.
                        datos.Parametro = Parametro;
                    break;
                    default:
                    return null;
                }
                return datos;
            }
        }

        public override String Update
        {
            get 
            {
                String elementoUpdate = String.Empty;
                switch (Tipo)
                {
                    case ETipoElemento.ELEMENTO:
                        // For a BETWEEN element this writes only the start parameter, because
                        // ParametroFin is never read here.
                        elementoUpdate = Nombre + ECaracter.IGUAL + "@" + Parametro.ParameterName;
                    break;
                    case ETipoElemento.PARENTESIS_ABRIR:
                        elementoUpdate = ECaracter.PAR_OPEN;
                    break;
                    case ETipoElemento.PARENTESIS_CERRAR:
                        elementoUpdate = ECaracter.PAR_CLOSE;
                    break;
                }
                return elementoUpdate;
            }
        }

        /// <summary>
        /// Builds one WHERE condition. A single value becomes column, operator and placeholder, or
        /// "is null". A list becomes column, operator and the bracketed placeholders. Parenthesis
        /// elements give the bracket for grouping conditions.
        /// </summary>
        public override String Where
        {
            get
            {
                String elementoWhere = String.Empty;
                switch (Tipo)
                {
                    case ETipoElemento.ELEMENTO:
                        if (!EsConsultaIn) // si la info no corresponde a una consulta in
                        {
                            // The function wrap matches the one in Select, so a condition can test
                            // the same expression the SELECT list shows, such as a year taken from
                            // a date column.
                            if (String.IsNullOrEmpty(Funcion))
                                elementoWhere = Nombre;
                            else
                                elementoWhere = Funcion + ECaracter.PAR_OPEN + Nombre + ECaracter.PAR_CLOSE;
                            /* nombre de la columna */
                            /* el operador */
                            if (Parametro.Value != DBNull.Value)
                            {
                                // Example: Nombre "t.edad", Operador ">" and parameter "tedad"
                                // give "t.edad", then ">", then "@tedad". Any spacing comes from
                                // the operator text.
                                elementoWhere += Operador;
                                elementoWhere += "@" + Parametro.ParameterName;
                            }
                            else
                            {
                                // A null value never gets a parameter placeholder. An equality
                                // becomes "is null", because "= NULL" never matches in SQL Server,
                                // and "<>" or "!=" becomes "is not null". Any other operator is
                                // written as given and followed by " null",
                                // so the stored operator text must read correctly before the word
                                // null.
                                elementoWhere += OperadorNulo(Operador);
                                elementoWhere += " null";
                            }
                        }
                        else // estamos ante una consulta in
                        {
                            /* x in (y,z) */
                            /* nombre */
                            if (String.IsNullOrEmpty(Funcion))
                                elementoWhere = Nombre;
                            else
                                elementoWhere = Funcion + ECaracter.PAR_OPEN + Nombre + ECaracter.PAR_CLOSE;
                            /* nombre de la columna */
                            elementoWhere += Operador + ECaracter.PAR_OPEN;
                            // Every parameter in the list carries the same name, taken from the
                            // column name with its dots removed. The text therefore repeats the
                            // same placeholder, for example "@tabcol,@tabcol", and each value only
                            // stays distinct if something downstream renames the parameters.
                            foreach (DbParametro parametro in ParametrosIn)
                                elementoWhere += "@" + parametro.ParameterName + ",";
                            // Drops the trailing comma left by the loop, e.g. "x in (@a,@a,"
                            // becomes "x in (@a,@a" before the closing parenthesis. This relies on
                            // ParametrosIn holding at least one parameter, which the list
                            // constructors ensure by rejecting an empty array.
                            elementoWhere = elementoWhere.Remove(elementoWhere.Length - 1, 1);
                            // The closing bracket completes text such as the column, IN and
                            // "(@tn,@tn)" for a two-value list.
                            elementoWhere += ECaracter.PAR_CLOSE;
                        }
                    break;
                    case ETipoElemento.PARENTESIS_ABRIR:
                        elementoWhere = ECaracter.PAR_OPEN;
                    break;
                    case ETipoElemento.PARENTESIS_CERRAR:
                        elementoWhere = ECaracter.PAR_CLOSE;
                    break;
                }
                return elementoWhere;
            }
        }

        /// <summary>
        /// Renders the range condition for elements built with the two date-range constructors. For
        /// any other element it returns "".
        /// </summary>
        public override String Between
        {
            get 
            {
                String elementoBetween = String.Empty;
                // Only elements built with a date range have ParametroFin. Everything else returns
                // an empty string here rather than failing on the missing end parameter.
                if (EsBetween)
                {
                    // The parenthesis cases sit inside the EsBetween check, and no constructor
                    // here sets both a parenthesis Tipo and EsBetween. For the parenthesis markers
                    // built above, this property therefore yields "".
                    switch (Tipo)
                    {
                        case ETipoElemento.ELEMENTO:
                            // The name is optional in this text. Without it only the " BETWEEN
                            // ..." part is returned, so the caller can put the column in front.
                            if (!String.IsNullOrEmpty(Nombre))
                                elementoBetween = Nombre;
                            // The end parameter has "_fin" added to its name so it cannot clash
                            // with the start parameter. With a column "t.fecha" the text becomes
                            // "t.fecha BETWEEN @tfecha AND @tfecha_fin". The range is inclusive at
                            // both ends, as BETWEEN is in SQL Server.
                            elementoBetween += " BETWEEN @" + Parametro.ParameterName + " AND @" + ParametroFin.ParameterName;
                        break;
                        case ETipoElemento.PARENTESIS_ABRIR:
                            elementoBetween =ECaracter.PAR_OPEN;
                        break;
                        case ETipoElemento.PARENTESIS_CERRAR:
                            elementoBetween = ECaracter.PAR_CLOSE;
                        break;
                    }
                }
                return elementoBetween;
            }
        }
        #endregion
    }
}
