// Informes de Crystal Reports que abre frmVisorReport. Los diseños (.rpt) no están: cada clase es un
// marcador en blanco sobre el sustituto de ReportDocument (stubs/CrystalDecisions), sin fórmulas,
// subinformes ni tablas; el visor muestra las filas que recibe con SetDataSource.
using CrystalDecisions.CrystalReports.Engine;

namespace Selrilia.Presentacion.Informes
{
    public class informeEspecies : ReportDocument { }
    public class InformeIndividuos : ReportDocument { }
    public class DocCesion12 : ReportDocument { }
    public class InformePresentesProtegidos : ReportDocument { }
    public class crInfrormeIndividuosAnillados : ReportDocument { }
    public class crCuadre : ReportDocument { }
    public class crInformeCuadreXunta : ReportDocument { }
    public class informeHuevosMadre : ReportDocument { }
    public class informeHijos : ReportDocument { }
    public class ComunicadoBaja : ReportDocument { }
    public class ComunicacionAnillado : ReportDocument { }
    public class ComunicacionPuesta : ReportDocument { }
    public class crInformeEmparejamientos : ReportDocument { }
    public class crInformeHuevos : ReportDocument { }
}
