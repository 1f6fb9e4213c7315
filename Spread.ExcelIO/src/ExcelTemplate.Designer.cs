namespace Spread.ExcelIO {
    /// <summary>
    ///   A strongly-typed resource class: the workbooks the samples open from resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ExcelTemplate {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal ExcelTemplate() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Spread.ExcelIO.ExcelTemplate", typeof(ExcelTemplate).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   The Financial KPIs workbook (.xlsx).
        /// </summary>
        internal static byte[] FinancialKPIs {
            get {
                return ((byte[])(ResourceManager.GetObject("FinancialKPIs")));
            }
        }
    }
}
