namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data
{
    /// <summary>
    /// The SQL Server texts of the roll-over queries, by name, from the MsSqlQueries resources;
    /// the HANA texts are in HanaQueries.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MsSqlQueries {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MsSqlQueries() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data.MsSqlQueries", typeof(MsSqlQueries).Assembly);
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
        
        internal static string DeleteCoproductsDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("DeleteCoproductsDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string DeleteCostedBomLinesDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("DeleteCostedBomLinesDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string DeleteCostingDetailsDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("DeleteCostingDetailsDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string DeleteHeaderDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("DeleteHeaderDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string DeleteOverheadDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("DeleteOverheadDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string DeleteResourceData {
            get {
                return ResourceManager.GetString("DeleteResourceData", resourceCulture);
            }
        }
        
        internal static string DeleteResourceDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("DeleteResourceDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string DeleteRolledCostsDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("DeleteRolledCostsDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string DeleteScrapDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("DeleteScrapDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetBranchSeries {
            get {
                return ResourceManager.GetString("GetBranchSeries", resourceCulture);
            }
        }
        
        internal static string GetBranchesStatus {
            get {
                return ResourceManager.GetString("GetBranchesStatus", resourceCulture);
            }
        }
        
        internal static string GetCoproductsDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetCoproductsDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetCoproductsDeleteSqlStatement {
            get {
                return ResourceManager.GetString("GetCoproductsDeleteSqlStatement", resourceCulture);
            }
        }
        
        internal static string GetCostedBomLinesDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetCostedBomLinesDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetCostingDetailsDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetCostingDetailsDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetCostingDetailsDeleteSqlStatement {
            get {
                return ResourceManager.GetString("GetCostingDetailsDeleteSqlStatement", resourceCulture);
            }
        }
        
        internal static string GetHeaderDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetHeaderDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetHeaderDeleteSqlStatement {
            get {
                return ResourceManager.GetString("GetHeaderDeleteSqlStatement", resourceCulture);
            }
        }
        
        internal static string GetInitialDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetInitialDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetInitialDataForGroupAndPropertiesBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetInitialDataForGroupAndPropertiesBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetInitialDataForGroupBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetInitialDataForGroupBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetInitialDataForPropertiesBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetInitialDataForPropertiesBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetLineData {
            get {
                return ResourceManager.GetString("GetLineData", resourceCulture);
            }
        }
        
        internal static string GetOverheadCostsDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetOverheadCostsDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetOverheadCostsDeleteSqlStatement {
            get {
                return ResourceManager.GetString("GetOverheadCostsDeleteSqlStatement", resourceCulture);
            }
        }
        
        internal static string GetResourceCostsDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetResourceCostsDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetResourceHeaderDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetResourceHeaderDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetResourceOverheadCostsDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetResourceOverheadCostsDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetRevaluatedNonInventoryItemsBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetRevaluatedNonInventoryItemsBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetRevaluationDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetRevaluationDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetRevaluationDataInactiveItemsBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetRevaluationDataInactiveItemsBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetRevaluationDataInactiveItemsItemIsNotManagedByWarehouseBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetRevaluationDataInactiveItemsItemIsNotManagedByWarehouseBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetRevaluationDataItemIsNotManagedByWarehouseBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetRevaluationDataItemIsNotManagedByWarehouseBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetRolledCostsDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetRolledCostsDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetRolledCostsDeleteSqlStatement {
            get {
                return ResourceManager.GetString("GetRolledCostsDeleteSqlStatement", resourceCulture);
            }
        }
        
        internal static string GetScrapDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetScrapDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetScrapDeleteSqlStatement {
            get {
                return ResourceManager.GetString("GetScrapDeleteSqlStatement", resourceCulture);
            }
        }
        
        internal static string SetCoproductsDataToDeleteBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("SetCoproductsDataToDeleteBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string SetCostedBomLinesDataToDeleteBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("SetCostedBomLinesDataToDeleteBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string SetCostingDetailsDataToDeleteBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("SetCostingDetailsDataToDeleteBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string SetHeaderDataToDeleteBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("SetHeaderDataToDeleteBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string SetOverheadCostsDataToDeleteBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("SetOverheadCostsDataToDeleteBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string SetRolledCostsDataToDeleteBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("SetRolledCostsDataToDeleteBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string SetScrapDataToDeleteBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("SetScrapDataToDeleteBasedOnTemporaryTable", resourceCulture);
            }
        }
    }
}
