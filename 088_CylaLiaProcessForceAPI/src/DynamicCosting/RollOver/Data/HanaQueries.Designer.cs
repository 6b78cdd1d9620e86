namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class HanaQueries {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal HanaQueries() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data.HanaQueries", typeof(HanaQueries).Assembly);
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
        
        internal static string GetBranchesStatus {
            get {
                return ResourceManager.GetString("GetBranchesStatus", resourceCulture);
            }
        }
        
        internal static string GetBranchSeries {
            get {
                return ResourceManager.GetString("GetBranchSeries", resourceCulture);
            }
        }
        
        internal static string GetCoproductsDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetCoproductsDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetCoproductsDataBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("GetCoproductsDataBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string GetCoproductsDataBasedOnTemporaryTableSelect {
            get {
                return ResourceManager.GetString("GetCoproductsDataBasedOnTemporaryTableSelect", resourceCulture);
            }
        }
        
        internal static string GetCoproductsDeleteSqlStatement {
            get {
                return ResourceManager.GetString("GetCoproductsDeleteSqlStatement", resourceCulture);
            }
        }
        
        internal static string GetCoproductsEntries {
            get {
                return ResourceManager.GetString("GetCoproductsEntries", resourceCulture);
            }
        }
        
        internal static string GetCostedBomLinesDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetCostedBomLinesDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetCostedBomLinesDataBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("GetCostedBomLinesDataBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string GetCostedBomLinesDataBasedOnTemporaryTableSelect {
            get {
                return ResourceManager.GetString("GetCostedBomLinesDataBasedOnTemporaryTableSelect", resourceCulture);
            }
        }
        
        internal static string GetCostingDetailsDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetCostingDetailsDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetCostingDetailsDataBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("GetCostingDetailsDataBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string GetCostingDetailsDataBasedOnTemporaryTableSelect {
            get {
                return ResourceManager.GetString("GetCostingDetailsDataBasedOnTemporaryTableSelect", resourceCulture);
            }
        }
        
        internal static string GetCostingDetailsDeleteSqlStatement {
            get {
                return ResourceManager.GetString("GetCostingDetailsDeleteSqlStatement", resourceCulture);
            }
        }
        
        internal static string GetCostingDetailsEntries {
            get {
                return ResourceManager.GetString("GetCostingDetailsEntries", resourceCulture);
            }
        }
        
        internal static string GetDefaultRevaluationSeries {
            get {
                return ResourceManager.GetString("GetDefaultRevaluationSeries", resourceCulture);
            }
        }
        
        internal static string GetHeaderData {
            get {
                return ResourceManager.GetString("GetHeaderData", resourceCulture);
            }
        }
        
        internal static string GetHeaderDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetHeaderDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetHeaderDataBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("GetHeaderDataBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string GetHeaderDataBasedOnTemporaryTableSelect {
            get {
                return ResourceManager.GetString("GetHeaderDataBasedOnTemporaryTableSelect", resourceCulture);
            }
        }
        
        internal static string GetHeaderDataForGroup {
            get {
                return ResourceManager.GetString("GetHeaderDataForGroup", resourceCulture);
            }
        }
        
        internal static string GetHeaderDataForGroupAndProperties {
            get {
                return ResourceManager.GetString("GetHeaderDataForGroupAndProperties", resourceCulture);
            }
        }
        
        internal static string GetHeaderDataForProperties {
            get {
                return ResourceManager.GetString("GetHeaderDataForProperties", resourceCulture);
            }
        }
        
        internal static string GetHeaderDeleteSqlStatement {
            get {
                return ResourceManager.GetString("GetHeaderDeleteSqlStatement", resourceCulture);
            }
        }
        
        internal static string GetHeaderEntries {
            get {
                return ResourceManager.GetString("GetHeaderEntries", resourceCulture);
            }
        }
        
        internal static string GetInitialDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetInitialDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetInitialDataBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("GetInitialDataBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string GetInitialDataBasedOnTemporaryTableSelect {
            get {
                return ResourceManager.GetString("GetInitialDataBasedOnTemporaryTableSelect", resourceCulture);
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
        
        internal static string GetOverheadCostsDataBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("GetOverheadCostsDataBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string GetOverheadCostsDataBasedOnTemporaryTableSelect {
            get {
                return ResourceManager.GetString("GetOverheadCostsDataBasedOnTemporaryTableSelect", resourceCulture);
            }
        }
        
        internal static string GetOverheadCostsDeleteSqlStatement {
            get {
                return ResourceManager.GetString("GetOverheadCostsDeleteSqlStatement", resourceCulture);
            }
        }
        
        internal static string GetOverheadCostsEntries {
            get {
                return ResourceManager.GetString("GetOverheadCostsEntries", resourceCulture);
            }
        }
        
        internal static string GetResourceCostsData {
            get {
                return ResourceManager.GetString("GetResourceCostsData", resourceCulture);
            }
        }
        
        internal static string GetResourceCostsDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetResourceCostsDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetResourceCostsDataBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("GetResourceCostsDataBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string GetResourceCostsDataBasedOnTemporaryTableSelect {
            get {
                return ResourceManager.GetString("GetResourceCostsDataBasedOnTemporaryTableSelect", resourceCulture);
            }
        }
        
        internal static string GetResourceHeaderData {
            get {
                return ResourceManager.GetString("GetResourceHeaderData", resourceCulture);
            }
        }
        
        internal static string GetResourceHeaderDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetResourceHeaderDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetResourceHeaderDataBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("GetResourceHeaderDataBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string GetResourceHeaderDataBasedOnTemporaryTableSelect {
            get {
                return ResourceManager.GetString("GetResourceHeaderDataBasedOnTemporaryTableSelect", resourceCulture);
            }
        }
        
        internal static string GetResourceOverheadCostsDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetResourceOverheadCostsDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetResourceOverheadCostsDataBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("GetResourceOverheadCostsDataBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string GetResourceOverheadCostsDataBasedOnTemporaryTableSelect {
            get {
                return ResourceManager.GetString("GetResourceOverheadCostsDataBasedOnTemporaryTableSelect", resourceCulture);
            }
        }
        
        internal static string GetRevaluatedNonInventoryItems {
            get {
                return ResourceManager.GetString("GetRevaluatedNonInventoryItems", resourceCulture);
            }
        }
        
        internal static string GetRevaluatedNonInventoryItemsBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetRevaluatedNonInventoryItemsBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetRevaluatedNonInventoryItemsBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("GetRevaluatedNonInventoryItemsBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string GetRevaluatedNonInventoryItemsBasedOnTemporaryTableSelect {
            get {
                return ResourceManager.GetString("GetRevaluatedNonInventoryItemsBasedOnTemporaryTableSelect", resourceCulture);
            }
        }
        
        internal static string GetRevaluationData {
            get {
                return ResourceManager.GetString("GetRevaluationData", resourceCulture);
            }
        }
        
        internal static string GetRevaluationDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetRevaluationDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetRevaluationDataBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("GetRevaluationDataBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string GetRevaluationDataBasedOnTemporaryTableSelect {
            get {
                return ResourceManager.GetString("GetRevaluationDataBasedOnTemporaryTableSelect", resourceCulture);
            }
        }
        
        internal static string GetRevaluationDataInactiveItemsBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetRevaluationDataInactiveItemsBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetRevaluationDataInactiveItemsBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("GetRevaluationDataInactiveItemsBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string GetRevaluationDataInactiveItemsBasedOnTemporaryTableSelect {
            get {
                return ResourceManager.GetString("GetRevaluationDataInactiveItemsBasedOnTemporaryTableSelect", resourceCulture);
            }
        }
        
        internal static string GetRevaluationDataInactiveItemsItemIsNotManagedByWarehouseBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetRevaluationDataInactiveItemsItemIsNotManagedByWarehouseBasedOnTemporaryTable" +
                        "", resourceCulture);
            }
        }
        
        internal static string GetRevaluationDataInactiveItemsItemIsNotManagedByWarehouseBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("GetRevaluationDataInactiveItemsItemIsNotManagedByWarehouseBasedOnTemporaryTableDec" +
                        "lare", resourceCulture);
            }
        }
        
        internal static string GetRevaluationDataInactiveItemsItemIsNotManagedByWarehouseBasedOnTemporaryTableSelect {
            get {
                return ResourceManager.GetString("GetRevaluationDataInactiveItemsItemIsNotManagedByWarehouseBasedOnTemporaryTableSel" +
                        "ect", resourceCulture);
            }
        }
        
        internal static string GetRevaluationDataItemCostIsNotManagedByWarehouses {
            get {
                return ResourceManager.GetString("GetRevaluationDataItemCostIsNotManagedByWarehouses", resourceCulture);
            }
        }
        
        internal static string GetRevaluationDataItemIsNotManagedByWarehouseBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetRevaluationDataItemIsNotManagedByWarehouseBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetRevaluationDataItemIsNotManagedByWarehouseBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("GetRevaluationDataItemIsNotManagedByWarehouseBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string GetRevaluationDataItemIsNotManagedByWarehouseBasedOnTemporaryTableSelect {
            get {
                return ResourceManager.GetString("GetRevaluationDataItemIsNotManagedByWarehouseBasedOnTemporaryTableSelect", resourceCulture);
            }
        }
        
        internal static string GetRolledCostsDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetRolledCostsDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetRolledCostsDataBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("GetRolledCostsDataBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string GetRolledCostsDataBasedOnTemporaryTableSelect {
            get {
                return ResourceManager.GetString("GetRolledCostsDataBasedOnTemporaryTableSelect", resourceCulture);
            }
        }
        
        internal static string GetRolledCostsDeleteSqlStatement {
            get {
                return ResourceManager.GetString("GetRolledCostsDeleteSqlStatement", resourceCulture);
            }
        }
        
        internal static string GetRolledCostsEntries {
            get {
                return ResourceManager.GetString("GetRolledCostsEntries", resourceCulture);
            }
        }
        
        internal static string GetScrapDataBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("GetScrapDataBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string GetScrapDataBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("GetScrapDataBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string GetScrapDataBasedOnTemporaryTableSelect {
            get {
                return ResourceManager.GetString("GetScrapDataBasedOnTemporaryTableSelect", resourceCulture);
            }
        }
        
        internal static string GetScrapDeleteSqlStatement {
            get {
                return ResourceManager.GetString("GetScrapDeleteSqlStatement", resourceCulture);
            }
        }
        
        internal static string GetScrapEntries {
            get {
                return ResourceManager.GetString("GetScrapEntries", resourceCulture);
            }
        }
        
        internal static string ResetItemCostingUpdateDateAndTime {
            get {
                return ResourceManager.GetString("ResetItemCostingUpdateDateAndTime", resourceCulture);
            }
        }
        
        internal static string ResetResourceCostingUpdateDateAndTime {
            get {
                return ResourceManager.GetString("ResetResourceCostingUpdateDateAndTime", resourceCulture);
            }
        }
        
        internal static string SetCoproductsDataToDeleteBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("SetCoproductsDataToDeleteBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string SetCoproductsDataToDeleteBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("SetCoproductsDataToDeleteBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string SetCostedBomLinesDataToDeleteBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("SetCostedBomLinesDataToDeleteBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string SetCostedBomLinesDataToDeleteBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("SetCostedBomLinesDataToDeleteBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string SetCostingDetailsDataToDeleteBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("SetCostingDetailsDataToDeleteBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string SetCostingDetailsDataToDeleteBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("SetCostingDetailsDataToDeleteBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string SetHeaderDataToDeleteBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("SetHeaderDataToDeleteBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string SetHeaderDataToDeleteBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("SetHeaderDataToDeleteBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string SetOverheadCostsDataToDeleteBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("SetOverheadCostsDataToDeleteBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string SetOverheadCostsDataToDeleteBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("SetOverheadCostsDataToDeleteBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string SetResourceCostsDataToDeleteBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("SetResourceCostsDataToDeleteBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string SetResourceCostsDataToDeleteBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("SetResourceCostsDataToDeleteBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string SetRolledCostsDataToDeleteBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("SetRolledCostsDataToDeleteBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string SetRolledCostsDataToDeleteBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("SetRolledCostsDataToDeleteBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
        
        internal static string SetScrapDataToDeleteBasedOnTemporaryTable {
            get {
                return ResourceManager.GetString("SetScrapDataToDeleteBasedOnTemporaryTable", resourceCulture);
            }
        }
        
        internal static string SetScrapDataToDeleteBasedOnTemporaryTableDeclare {
            get {
                return ResourceManager.GetString("SetScrapDataToDeleteBasedOnTemporaryTableDeclare", resourceCulture);
            }
        }
    }
}
