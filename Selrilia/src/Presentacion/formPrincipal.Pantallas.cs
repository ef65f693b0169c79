using System.Collections.Generic;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Clases.Filtros;
using Selrilia.Clases_Auxiliares;
using Selrilia.Negocio;
using Selrilia.Presentacion.Coleccion.Aviarios;
using Selrilia.Presentacion.Coleccion.Especies;
using Selrilia.Presentacion.Coleccion.Huevos;
using Selrilia.Presentacion.Coleccion.Individuos;
using Selrilia.Presentacion.Comunicacion;
using Selrilia.Presentacion.Estadisticas;
using Selrilia.Presentacion.Utilidades;
using Selrilia.Presentacion.VisorInformes;

namespace Selrilia.Presentacion
{
    /// <summary>
    /// Entradas del menú: cada pantalla y cada informe, este con los datos de la colección activa.
    /// </summary>
    public partial class formPrincipal
    {
        /// <summary>
        /// Report data is read inside each lambda, so it reflects the collection that is active
        /// when the lambda runs, not when the menus are built.
        /// </summary>
        private void CrearMenus()
        {
            Entrada(mnuColeccion, "Especies", () => new formEspecie(toolPrincipal));
            Entrada(mnuColeccion, "Recintos", () => new formMostrarRecintos(toolPrincipal));
            Entrada(mnuColeccion, "Individuos", () => new formAltaIndividuo(toolPrincipal));
            // ElegirEspecie is passed as a method group. Like ElegirIndividuo and ElegirPuesta, it
            // returns null when the list is cancelled.
            Entrada(mnuColeccion, "Modificar especie", ElegirEspecie);
            Entrada(mnuColeccion, "Modificar individuo", () => ElegirIndividuo(AMIndividuo.MODO_MODIFICACIÓN));
            Entrada(mnuColeccion, "Baja de individuo", () => ElegirIndividuo(AMIndividuo.MODO_BAJAS));
            Entrada(mnuColeccion, "Consultar individuo", () => ElegirIndividuo(AMIndividuo.MODO_CONSULTA));
            Entrada(mnuColeccion, "Entrada de individuo", () => ElegirIndividuo(AMIndividuo.MODO_ALTAS));
            Entrada(mnuColeccion, "Puestas", () => new formPuesta(toolPrincipal));
            Entrada(mnuColeccion, "Modificar puesta", ElegirPuesta);
            // The Comunicados, Estadísticas and Utilidades forms are built without toolPrincipal,
            // unlike the Colección ones.
            Entrada(mnuComunicados, "Comunicados", () => new formListarComunicados());
            Entrada(mnuComunicados, "Comunicado de nacimiento", () => new formComunicacionIndividuos(formComunicacionIndividuos.ETipoRemitir.RemitirNacimiento));
            Entrada(mnuComunicados, "Comunicado de anillado", () => new formComunicacionIndividuos(formComunicacionIndividuos.ETipoRemitir.RemitirAnillado));
            Entrada(mnuComunicados, "Comunicado de baja", () => new formComunicacionIndividuos(formComunicacionIndividuos.ETipoRemitir.RemitirBaja));
            Entrada(mnuEstadisticas, "Especies por protección CITES", () => new EstadisticasEspecies());
            Entrada(mnuUtilidades, "Importar plantel desde Excel", () => new formImportarPlantel());

            // Every report entry reads Coleccion, so each one needs an active collection.
            Entrada(mnuInformes, "Especies", () => new frmVisorReport(new NegocioEspecies().Listar(null, Coleccion), Criterios()));
            Entrada(mnuInformes, "Individuos", () => new frmVisorReport(Individuos(), Criterios()));
            // This entry takes the same data and criteria as Individuos; only the extra true
            // argument tells the two apart.
            Entrada(mnuInformes, "Documento de cesión", () => new frmVisorReport(Individuos(), Criterios(), true));
            // These four entries pass the same individual list with no criteria and differ only in
            // the number.
            Entrada(mnuInformes, "Presentes protegidos", () => new frmVisorReport(Individuos(), 1));
            Entrada(mnuInformes, "Individuos anillados", () => new frmVisorReport(Individuos(), 2));
            Entrada(mnuInformes, "Cuadre", () => new frmVisorReport(Individuos(), 3));
            Entrada(mnuInformes, "Cuadre Xunta", () => new frmVisorReport(Individuos(), 4));
            Entrada(mnuInformes, "Hijos", () => new frmVisorReport(Individuos(), Criterio()));
            // This uses the same puesta rows as Comunicado de puesta below, but passes the single
            // criterion instead of the list.
            Entrada(mnuInformes, "Huevos por madre", () => new frmVisorReport(Huevos().ConvertAll(h => new ExppotarPuesta(h)), Criterio()));
            Entrada(mnuInformes, "Huevos", () => new frmVisorReport(Huevos().ConvertAll(h => new clsHuevoReport(h))));
            Entrada(mnuInformes, "Emparejamientos", () => new frmVisorReport(Emparejamientos()));
            Entrada(mnuInformes, "Comunicado de puesta", () => new frmVisorReport(Huevos().ConvertAll(h => new ExppotarPuesta(h)), Criterios()));
            Entrada(mnuInformes, "Comunicado de nacimiento", () => new frmVisorReport(Individuos(), Criterios(), formComunicacionIndividuos.ETipoRemitir.RemitirNacimiento));
            Entrada(mnuInformes, "Comunicado de anillado", () => new frmVisorReport(Individuos(), Criterios(), formComunicacionIndividuos.ETipoRemitir.RemitirAnillado));
            Entrada(mnuInformes, "Comunicado de baja", () => new frmVisorReport(Individuos(), Criterios(), formComunicacionIndividuos.ETipoRemitir.RemitirBaja));
        }

        /// <summary>
        /// formEspecie y formAltaIndividuo guardan con su propio bool Guardar(), como su botón
        /// Guardar: si devuelve true, la ventana se cierra.
        /// </summary>
        private bool GuardarSinInterfaz(Form hijo)
        {
            if (hijo is formEspecie) return ((formEspecie)hijo).Guardar();
            if (hijo is formAltaIndividuo) return ((formAltaIndividuo)hijo).Guardar();
            // Any other child, formPuesta included, counts as not saved.
            return false;
        }

        /// <summary>
        /// Un individuo de la colección, elegido en la lista, abierto en el modo; null si no se elige.
        /// </summary>
        private Form ElegirIndividuo(AMIndividuo modo)
        {
            // The list dialog receives this object, and the same object is then opened. It is
            // never null here, so only DialogResult.OK decides.
            IndividuoCompleto elegido = new IndividuoCompleto();
            return new formListaIndividuos(elegido).ShowDialog() == DialogResult.OK ? new formAltaIndividuo(elegido, modo, toolPrincipal) : null;
        }

        /// <summary>
        /// Una especie de la colección, elegida en la lista, abierta para modificarla; null si no se elige.
        /// </summary>
        private Form ElegirEspecie()
        {
            formListaEspecies lista = new formListaEspecies();
            return lista.ShowDialog() == DialogResult.OK && lista.Especie != null ? new formEspecie(lista.Especie, 0, toolPrincipal) : null;
        }

        /// <summary>
        /// Una puesta de la colección, elegida en la lista, abierta para modificarla; null si no se elige.
        /// </summary>
        private Form ElegirPuesta()
        {
            formListaPuestas lista = new formListaPuestas();
            return lista.ShowDialog() == DialogResult.OK && lista.Puesta != null ? new formPuesta(lista.Puesta, toolPrincipal) : null;
        }

        private static int Coleccion
        {
            // This is read on each call, so a change of active collection applies to the next
            // report. Reading .Value throws when IDColeccionActiva has no value.
            get { return UsuarioActivo.IDColeccionActiva.Value; }
        }

        /// <summary>
        /// El criador activo, en la fórmula de los informes que lo muestran.
        /// </summary>
        private static clsCriterioReport Criterio()
        {
            // The formula name is passed literally, braces and @ included.
            return new clsCriterioReport { Formula = "{@CriteriosNombreCriador}", valor = UsuarioActivo.NombreCompleto };
        }

        /// <summary>
        /// This is internal, unlike its neighbours, so other classes of the assembly can reach it.
        /// It always returns a one-element list.
        /// </summary>
        internal static List<clsCriterioReport> Criterios()
        {
            return new List<clsCriterioReport> { Criterio() };
        }

        private static List<clsIndividuoReport> Individuos()
        {
            List<clsIndividuoReport> lista = new List<clsIndividuoReport>();
            using (NegocioIndividuos negocio = new NegocioIndividuos())
            {
                // Listar supplies the rows to walk. Each individual is then reloaded by ID through
                // Obtener, one call per row, all before the using block disposes negocio.
                foreach (Individuo individuo in negocio.Listar(null, Coleccion))
                {
                    lista.Add(new clsIndividuoReport(negocio.Obtener(individuo.ID)));
                }
            }
            return lista;
        }

        private static List<HuevoCompleto> Huevos()
        {
            List<HuevoCompleto> lista = new List<HuevoCompleto>();
            using (NegocioPuestas negocio = new NegocioPuestas())
            {
                // This follows the same pattern: one ObtenerHuevoCompleto call per egg listed for
                // the active collection.
                foreach (Huevo huevo in negocio.ListarHuevos(null, Coleccion))
                {
                    lista.Add(negocio.ObtenerHuevoCompleto(huevo.ID));
                }
            }
            return lista;
        }

        /// <summary>
        /// Cada pareja se guarda en los dos sentidos: se toma una vez, desde el macho.
        /// </summary>
        private static List<clsEmparejamiento> Emparejamientos()
        {
            List<clsEmparejamiento> lista = new List<clsEmparejamiento>();
            using (NegocioIndividuos negocio = new NegocioIndividuos())
            {
                FiltroEmparejamientos filtro = new FiltroEmparejamientos();
                filtro.BuscarSexo(Individuo.ETipoSexo.Macho);
                foreach (EmparejamientoDatos pareja in negocio.ListarEmparejamientosDatos(filtro, Coleccion))
                {
                    // The male goes first and the partner second; both are reloaded in full by ID.
                    lista.Add(new clsEmparejamiento(negocio.Obtener(pareja.DatosIdentificacion.ID), negocio.Obtener(pareja.DatosPareja.ID)));
                }
            }
            return lista;
        }
    }
}
