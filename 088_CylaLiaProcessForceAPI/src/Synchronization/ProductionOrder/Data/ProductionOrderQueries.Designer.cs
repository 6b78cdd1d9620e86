namespace CylaLia.ProcessForce.API.Synchronization.ProductionOrder.Data {
    /// <summary>
    ///   Klasa zasobu s wyszukiwaniem etc.
    /// </summary>
    // Wygenerowana automatycznie przez narzędzie StronglyTypedResourceBuilder
    // poprzez klasę taką jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć składową, edytuj plik ResX, a następnie ponownie uruchom narzędzie ResGen
    // z opcją /str lub ponownie utwórz projekt w programie VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ProductionOrderQueries {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ProductionOrderQueries() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie elementu ResourceManager użyte przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CylaLia.ProcessForce.API.Synchronization.ProductionOrder.Data.ProductionOrderQueries", typeof(ProductionOrderQueries).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Zastępuje bieżącą właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków wyszukiwania zasobów przy użyciu tej silnie typizowanej klasy zasobu.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string CancelProductionOrderDuplicates {
            get {
                return ResourceManager.GetString("CancelProductionOrderDuplicates", resourceCulture);
            }
        }

        internal static string ClearSalesOrderDataInProductionOrderDocument {
            get {
                return ResourceManager.GetString("ClearSalesOrderDataInProductionOrderDocument", resourceCulture);
            }
        }
        
        internal static string GetComponent {
            get {
                return ResourceManager.GetString("GetComponent", resourceCulture);
            }
        }
        
        internal static string GetComponents {
            get {
                return ResourceManager.GetString("GetComponents", resourceCulture);
            }
        }
        
        internal static string GetFinalComponent {
            get {
                return ResourceManager.GetString("GetFinalComponent", resourceCulture);
            }
        }
        
        internal static string GetManufacturingOrderHeaderData {
            get {
                return ResourceManager.GetString("GetManufacturingOrderHeaderData", resourceCulture);
            }
        }
        
        internal static string GetManufacturingOrderLinesData {
            get {
                return ResourceManager.GetString("GetManufacturingOrderLinesData", resourceCulture);
            }
        }
        
        internal static string GetProductionOrderId {
            get {
                return ResourceManager.GetString("GetProductionOrderId", resourceCulture);
            }
        }
        
        internal static string UpdateReferenceForProductionOrdersWithIssuedQuantities {
            get {
                return ResourceManager.GetString("UpdateReferenceForProductionOrdersWithIssuedQuantities", resourceCulture);
            }
        }
    }
}
