using Selrilia.Clases;
using Selrilia.Negocio;

namespace Selrilia.Presentacion.Coleccion.Especies
{
    /// <summary>
    /// Lista las especies de la colección activa para elegir una.
    /// </summary>
    public class formListaEspecies : formElegir
    {
        public formListaEspecies() : base("Especies")
        {
            lstElementos.DisplayMember = "NombreCientifico";
            lstElementos.DataSource = new NegocioEspecies().Listar(null, UsuarioActivo.IDColeccionActiva.Value);
        }

        /// <summary>
        /// La especie elegida; null si la lista está vacía.
        /// </summary>
        public Especie Especie
        {
            get { return (Especie)lstElementos.SelectedItem; }
        }
    }
}
