/*
 * Four serializable structs, each holding a start and end for a range of dates, ints, doubles or
 * decimals; all fields are nullable, so either end may have no value.
 */
using System;

namespace Selrilia.Clases.Util
{
    [Serializable]
    public struct VentanaFechas
    {
        public DateTime? Inicio;
        public DateTime? Fin;
    }

    [Serializable]
    public struct VentanaEnteros
    {
        public int? Inicio;
        public int? Fin;
    }

    [Serializable]
    public struct VentanaDoubles
    {
        public double? Inicio;
        public double? Fin;
    }

    [Serializable]
    public struct VentanaDecimales
    {
        public decimal? Inicio;
        public decimal? Fin;
    }
}
