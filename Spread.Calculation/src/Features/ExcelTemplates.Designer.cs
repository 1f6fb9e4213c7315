namespace Spread.Calculation.Features {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ExcelTemplates {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal ExcelTemplates() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Spread.Calculation.Features.ExcelTemplates", typeof(ExcelTemplates).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Looks up the XLOOKUP/XMATCH workbook (xlsx bytes).
        /// </summary>
        internal static byte[] XLOOKUP {
            get {
                return ((byte[])(ResourceManager.GetObject("XLOOKUP")));
            }
        }
        
        /// <summary>
        ///   Looks up the us_500 records (comma-separated text, one record per line).
        /// </summary>
        internal static string us_500 {
            get {
                return ResourceManager.GetString("us_500");
            }
        }
    }
}
