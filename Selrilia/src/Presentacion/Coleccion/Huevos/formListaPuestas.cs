using Selrilia.Clases;
using Selrilia.Negocio;

namespace Selrilia.Presentacion.Coleccion.Huevos
{
    /// <summary>
    /// Lista las puestas de la colección activa para elegir una: especie, madre y fecha del primer huevo.
    /// </summary>
    public class formListaPuestas : formElegir
    {
        public formListaPuestas() : base("Puestas")
        {
            lstElementos.Format += (s, e) =>
            {
                Puesta p = (Puesta)e.ListItem;
                e.Value = p.NombreCientifico + " - " + p.Madre + (p.NumeroHuevos > 0 ? " - " + p.ListaHuevos[0].FechaPuesta.ToShortDateString() : "");
            };
            lstElementos.DataSource = new NegocioPuestas().Listar(null, UsuarioActivo.IDColeccionActiva.Value);
        }

        /// <summary>
        /// La puesta elegida; null si la lista está vacía.
        /// </summary>
        public Puesta Puesta
        {
            get { return (Puesta)lstElementos.SelectedItem; }
        }
    }
}
