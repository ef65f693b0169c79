// Sustituto de Crystal Reports (CrystalDecisions.Shared): solo el formato que pide frmVisorReport.
namespace CrystalDecisions.Shared
{
    public enum ExportFormatType
    {
        PortableDocFormat
    }
}
