namespace Spread.Slicers
{
    /// <summary>
    ///   A strongly-typed resource class for Resource1.resx: the pictures of the built-in slicer styles.
    /// </summary>
    internal class Resource1
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
            => resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("Spread.Slicers.Resource1", typeof(Resource1).Assembly));

        internal static global::System.Globalization.CultureInfo Culture { get => resourceCulture; set => resourceCulture = value; }

        internal static System.Drawing.Bitmap Light1 => (System.Drawing.Bitmap)ResourceManager.GetObject("Light1", resourceCulture);
        internal static System.Drawing.Bitmap Light2 => (System.Drawing.Bitmap)ResourceManager.GetObject("Light2", resourceCulture);
        internal static System.Drawing.Bitmap Light3 => (System.Drawing.Bitmap)ResourceManager.GetObject("Light3", resourceCulture);
        internal static System.Drawing.Bitmap Light4 => (System.Drawing.Bitmap)ResourceManager.GetObject("Light4", resourceCulture);
        internal static System.Drawing.Bitmap Light5 => (System.Drawing.Bitmap)ResourceManager.GetObject("Light5", resourceCulture);
        internal static System.Drawing.Bitmap Light6 => (System.Drawing.Bitmap)ResourceManager.GetObject("Light6", resourceCulture);
        internal static System.Drawing.Bitmap Other1 => (System.Drawing.Bitmap)ResourceManager.GetObject("Other1", resourceCulture);
        internal static System.Drawing.Bitmap Other2 => (System.Drawing.Bitmap)ResourceManager.GetObject("Other2", resourceCulture);
        internal static System.Drawing.Bitmap Dark1 => (System.Drawing.Bitmap)ResourceManager.GetObject("Dark1", resourceCulture);
        internal static System.Drawing.Bitmap Dark2 => (System.Drawing.Bitmap)ResourceManager.GetObject("Dark2", resourceCulture);
        internal static System.Drawing.Bitmap Dark3 => (System.Drawing.Bitmap)ResourceManager.GetObject("Dark3", resourceCulture);
        internal static System.Drawing.Bitmap Dark4 => (System.Drawing.Bitmap)ResourceManager.GetObject("Dark4", resourceCulture);
        internal static System.Drawing.Bitmap Dark5 => (System.Drawing.Bitmap)ResourceManager.GetObject("Dark5", resourceCulture);
        internal static System.Drawing.Bitmap Dark6 => (System.Drawing.Bitmap)ResourceManager.GetObject("Dark6", resourceCulture);
    }
}
