namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp
{
    /// <summary>
    /// The SQL texts that save the rolled-up item costing, by name, from the DynamicCostingQueries
    /// resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class DynamicCostingQueries {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DynamicCostingQueries() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CylaLia.ProcessForce.API.DynamicCosting.RollUp.DynamicCostingQueries", typeof(DynamicCostingQueries).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string InsertRowsIntoArchiveAITC1 {
            get {
                return ResourceManager.GetString("InsertRowsIntoArchiveAITC1", resourceCulture);
            }
        }
        
        internal static string InsertRowsIntoArchiveAITC2 {
            get {
                return ResourceManager.GetString("InsertRowsIntoArchiveAITC2", resourceCulture);
            }
        }
        
        internal static string InsertRowsIntoArchiveAITC3 {
            get {
                return ResourceManager.GetString("InsertRowsIntoArchiveAITC3", resourceCulture);
            }
        }
        
        internal static string InsertRowsIntoArchiveAITC5 {
            get {
                return ResourceManager.GetString("InsertRowsIntoArchiveAITC5", resourceCulture);
            }
        }
        
        internal static string InsertRowsIntoArchiveAITC7 {
            get {
                return ResourceManager.GetString("InsertRowsIntoArchiveAITC7", resourceCulture);
            }
        }
        
        internal static string InsertRowsIntoArchiveHeaderTable {
            get {
                return ResourceManager.GetString("InsertRowsIntoArchiveHeaderTable", resourceCulture);
            }
        }
        
        internal static string MergeITC1Hana {
            get {
                return ResourceManager.GetString("MergeITC1Hana", resourceCulture);
            }
        }
        
        internal static string MergeITC1SQL {
            get {
                return ResourceManager.GetString("MergeITC1SQL", resourceCulture);
            }
        }
        
        internal static string MergeITC2_3_Hana {
            get {
                return ResourceManager.GetString("MergeITC2_3_Hana", resourceCulture);
            }
        }
        
        internal static string MergeITC2_3_SQL {
            get {
                return ResourceManager.GetString("MergeITC2_3_SQL", resourceCulture);
            }
        }
        
        internal static string MergeITC5Hana {
            get {
                return ResourceManager.GetString("MergeITC5Hana", resourceCulture);
            }
        }
        
        internal static string MergeITC5SQL {
            get {
                return ResourceManager.GetString("MergeITC5SQL", resourceCulture);
            }
        }
        
        internal static string MergeITC7Hana {
            get {
                return ResourceManager.GetString("MergeITC7Hana", resourceCulture);
            }
        }
        
        internal static string MergeITC7SQL {
            get {
                return ResourceManager.GetString("MergeITC7SQL", resourceCulture);
            }
        }
        
        internal static string UpdateCostingHeaderData {
            get {
                return ResourceManager.GetString("UpdateCostingHeaderData", resourceCulture);
            }
        }
        
        internal static string UpdateLogInstInTempTable {
            get {
                return ResourceManager.GetString("UpdateLogInstInTempTable", resourceCulture);
            }
        }
    }
}
