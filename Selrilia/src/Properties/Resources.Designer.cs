namespace Selrilia.Properties
{
    /// <summary>
    /// Recursos de la aplicación: las imágenes de los botones de los formularios.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Selrilia.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap accept
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("accept"); }
        }

        internal static global::System.Drawing.Bitmap add
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("add"); }
        }

        internal static global::System.Drawing.Bitmap delete
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("delete"); }
        }

        internal static global::System.Drawing.Bitmap info16x16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("info16x16"); }
        }

        internal static global::System.Drawing.Bitmap next
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("next"); }
        }

        internal static global::System.Drawing.Bitmap open_folder_full_24x24
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("open_folder_full_24x24"); }
        }

        internal static global::System.Drawing.Bitmap save
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("save"); }
        }

        internal static global::System.Drawing.Bitmap search
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("search"); }
        }

        internal static global::System.Drawing.Bitmap search16x16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("search16x16"); }
        }

        internal static global::System.Drawing.Bitmap tools
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("tools"); }
        }
    }
}
