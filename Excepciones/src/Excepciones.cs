/*
 * Six exception types derived from ApplicationException that prefix each message with a bracketed
 * tag, so the text shows which layer raised it. Each type has two constructors: one keeps the
 * caught exception as InnerException, the other takes only the message.
 */
using System;

namespace Excepciones
{
    /// <summary>
    /// The message becomes "[CAPA_DATOS]:" plus the text, so "fallo" gives "[CAPA_DATOS]:fallo".
    /// </summary>
    public class DatosExcepcion : ApplicationException
    {
        public DatosExcepcion(String _mensaje, Exception _original)
            : base("[CAPA_DATOS]:" + _mensaje, _original) { }

        public DatosExcepcion(String _mensaje)
            : base("[CAPA_DATOS]:" + _mensaje) { }
    }

    public class BiblioExcepcion : ApplicationException
    {
        /// <summary>
        /// The tag comes from _nombre instead of a fixed word: "X" and "m" give "[X]:m", and a null
        /// name concatenates as empty, giving "[]:m".
        /// </summary>
        public BiblioExcepcion(String _nombre, String _mensaje, Exception _original)
            : base("[" + _nombre + "]:" + _mensaje, _original) { }

        public BiblioExcepcion(String _nombre, String _mensaje)
            : base("[" + _nombre + "]:" + _mensaje) { }
    }

    /// <summary>
    /// Follows the same pattern with the "[BASE_DATOS]:" tag.
    /// </summary>
    public class BDExcepcion : ApplicationException
    {
        public BDExcepcion(String _mensaje, Exception _original)
            : base("[BASE_DATOS]:" + _mensaje, _original) { }

        public BDExcepcion(String _mensaje)
            : base("[BASE_DATOS]:" + _mensaje) { }
    }

    /// <summary>
    /// Follows the same pattern with the "[ELEMENTOS_AD]:" tag.
    /// </summary>
    public class ElementosExcepcion : ApplicationException
    {
        public ElementosExcepcion(String _mensaje, Exception _original)
            : base("[ELEMENTOS_AD]:" + _mensaje, _original) { }

        public ElementosExcepcion(String _mensaje)
            : base("[ELEMENTOS_AD]:" + _mensaje) { }
    }

    /// <summary>
    /// Follows the same pattern with the "[CAPA_NEGOCIO]:" tag.
    /// </summary>
    public class NegocioExcepcion : ApplicationException
    {
        public NegocioExcepcion(String _mensaje, Exception _original)
            : base("[CAPA_NEGOCIO]:" + _mensaje, _original) { }

        public NegocioExcepcion(String _mensaje)
            : base("[CAPA_NEGOCIO]:" + _mensaje) { }
    }

    /// <summary>
    /// Uses the "[INTERFAZ]:" tag, and a null message leaves only the tag.
    /// </summary>
    public class InterfazExcepcion : ApplicationException
    {
        public InterfazExcepcion(String _mensaje, Exception _original)
            : base("[INTERFAZ]:" + _mensaje, _original) { }

        public InterfazExcepcion(String _mensaje)
            : base("[INTERFAZ]:" + _mensaje) { }
    }
}
