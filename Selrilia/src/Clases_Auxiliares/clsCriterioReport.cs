namespace Selrilia.Clases_Auxiliares
{
    /// <summary>
    /// Valor que frmVisorReport escribe en la fórmula del informe de nombre Formula (por ejemplo
    /// "{@CriteriosNombreCriador}").
    /// </summary>
    public class clsCriterioReport
    {
        public string Formula { get; set; }

        public string valor { get; set; }
    }
}
