using System.Net.Mail;

namespace Selrilia.Clases.Comunicacion
{
    /// <summary>
    /// Enumerado que contempla todos los idiomas posibles
    /// </summary>
    public enum EIdiomas
    {
        /// <summary>
        /// The member names are the exact lang values in the template XML, so renaming one breaks
        /// loading of existing files.
        /// </summary>
        es,
        gl,
        en,
        fr,
        de,
    };

    public enum EResultados
    {
        /// <summary>
        /// Values follow declaration order, so OK0000 is 0; inserting a member shifts the numbers
        /// of every member after it.
        /// </summary>
        OK0000,
        ERR600,
        ERR650,
        ERR651,
        ERR652,
        ERR653,
        ERR700,
        ERR800,
        ERR871,
        ERR872,
        ERR881,
        ERR882,
        ERR891,
        ERR892,
        ERR901,
        ERR902,
        ERR999,
        Incorrecto,
        NoEditable,
        DatoNoLocalizado,
        DatoExistente,
        ErrorEnDatos,
        IDInvalido,
        NoLicenciaLocal,
        LicenciaCaducada,
        NoComunicacionServidor,
        LicenciaNoValida,
        Error,
        // Otros nombres del mismo resultado (van al final: no desplazan los números)
        OK = OK0000,
        Ok = OK0000,
        Correcto = OK0000,
        ClaseCorrecta = OK0000,
        RES_OK = OK0000,
        RES_INEXISTE = IDInvalido,
    }
}
