// Marcador en blanco: la página de la gráfica carga este fichero, que no tiene contenido.
