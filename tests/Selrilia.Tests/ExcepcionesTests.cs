using Excepciones;
using Xunit;

namespace Selrilia.Tests
{
    public class ExcepcionesTests
    {
        [Fact]
        public void DatosExcepcionLlevaEtiquetaDeCapa()
        {
            Assert.Equal("[CAPA_DATOS]:x", new DatosExcepcion("x").Message);
        }
    }
}
