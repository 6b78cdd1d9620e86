namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries
{
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal class HANAQueries
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal HANAQueries()
        {
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.HANAQueries", typeof(HANAQueries).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string ActiveWeightLinesForItem => ResourceManager.GetString("ActiveWeightLinesForItem", resourceCulture);
        internal static string CanCloseFieldOnConfirm => ResourceManager.GetString("CanCloseFieldOnConfirm", resourceCulture);
        internal static string CheckIfCanCreateTileQuery => ResourceManager.GetString("CheckIfCanCreateTileQuery", resourceCulture);
        internal static string CustomMorGetTileDetails => ResourceManager.GetString("CustomMorGetTileDetails", resourceCulture);
        internal static string DfltReportQuery => ResourceManager.GetString("DfltReportQuery", resourceCulture);
        internal static string DownTimeInformations => ResourceManager.GetString("DownTimeInformations", resourceCulture);
        internal static string EmployeeWeightDocuments => ResourceManager.GetString("EmployeeWeightDocuments", resourceCulture);
        internal static string GetActivityTitles => ResourceManager.GetString("GetActivityTitles", resourceCulture);
        internal static string GetAllEmployess => ResourceManager.GetString("GetAllEmployess", resourceCulture);
        internal static string GetAllEmployessToAssign => ResourceManager.GetString("GetAllEmployessToAssign", resourceCulture);
        internal static string GetAllMors => ResourceManager.GetString("GetAllMors", resourceCulture);
        internal static string GetAllMorsByRscView => ResourceManager.GetString("GetAllMorsByRscView", resourceCulture);
        internal static string GetAllOperationByResource => ResourceManager.GetString("GetAllOperationByResource", resourceCulture);
        internal static string GetAllOperations => ResourceManager.GetString("GetAllOperations", resourceCulture);
        internal static string GetAllOperationsByRscView => ResourceManager.GetString("GetAllOperationsByRscView", resourceCulture);
        internal static string GetAllResources => ResourceManager.GetString("GetAllResources", resourceCulture);
        internal static string GetAllResourcesByRscView => ResourceManager.GetString("GetAllResourcesByRscView", resourceCulture);
        internal static string GetAllTasks => ResourceManager.GetString("GetAllTasks", resourceCulture);
        internal static string GetAltResourcesBasedOnMORFromMOR => ResourceManager.GetString("GetAltResourcesBasedOnMORFromMOR", resourceCulture);
        internal static string GetAltResourcesBasedOnMORFromOpr => ResourceManager.GetString("GetAltResourcesBasedOnMORFromOpr", resourceCulture);
        internal static string GetAssignEmployee => ResourceManager.GetString("GetAssignEmployee", resourceCulture);
        internal static string GetAvailableIOWord => ResourceManager.GetString("GetAvailableIOWord", resourceCulture);
        internal static string GetAvailableOperationsPropertiesWords => ResourceManager.GetString("GetAvailableOperationsPropertiesWords", resourceCulture);
        internal static string GetAvailableResourcesPropertiesWords => ResourceManager.GetString("GetAvailableResourcesPropertiesWords", resourceCulture);
        internal static string GetAvailableTestPropertiesWords => ResourceManager.GetString("GetAvailableTestPropertiesWords", resourceCulture);
        internal static string GetAvailableWarehouses => ResourceManager.GetString("GetAvailableWarehouses", resourceCulture);
        internal static string GetAvailbleItemPropertieWords => ResourceManager.GetString("GetAvailbleItemPropertieWords", resourceCulture);
        internal static string GetBookedTimeSpan => ResourceManager.GetString("GetBookedTimeSpan", resourceCulture);
        internal static string GetColumnAndTypes => ResourceManager.GetString("GetColumnAndTypes", resourceCulture);
        internal static string GetDateTimeFromServer => ResourceManager.GetString("GetDateTimeFromServer", resourceCulture);
        internal static string GetEmployeeOpenTask => ResourceManager.GetString("GetEmployeeOpenTask", resourceCulture);
        internal static string GetHistoryNewAll => ResourceManager.GetString("GetHistoryNewAll", resourceCulture);
        internal static string GetHistoryNewSelector => ResourceManager.GetString("GetHistoryNewSelector", resourceCulture);
        internal static string GetInputOutputProperties => ResourceManager.GetString("GetInputOutputProperties", resourceCulture);
        internal static string GetIssueInventoryHistory => ResourceManager.GetString("GetIssueInventoryHistory", resourceCulture);
        internal static string GetItemBins => ResourceManager.GetString("GetItemBins", resourceCulture);
        internal static string GetMorBySO => ResourceManager.GetString("GetMorBySO", resourceCulture);
        internal static string GetMorResourcesByResource => ResourceManager.GetString("GetMorResourcesByResource", resourceCulture);
        internal static string GetMORsByResource => ResourceManager.GetString("GetMORsByResource", resourceCulture);
        internal static string GetOperations => ResourceManager.GetString("GetOperations", resourceCulture);
        internal static string GetOperationsByResource => ResourceManager.GetString("GetOperationsByResource", resourceCulture);
        internal static string GetOperationsByRscView => ResourceManager.GetString("GetOperationsByRscView", resourceCulture);
        internal static string GetPickedLinesForEmpReport => ResourceManager.GetString("GetPickedLinesForEmpReport", resourceCulture);
        internal static string GetPrinterByUSer => ResourceManager.GetString("GetPrinterByUSer", resourceCulture);
        internal static string GetQCItemPrpLines => ResourceManager.GetString("GetQCItemPrpLines", resourceCulture);
        internal static string GetQCTestDocEntryNumber => ResourceManager.GetString("GetQCTestDocEntryNumber", resourceCulture);
        internal static string GetQCTestPrpLines => ResourceManager.GetString("GetQCTestPrpLines", resourceCulture);
        internal static string GetQtyFromWeightLines => ResourceManager.GetString("GetQtyFromWeightLines", resourceCulture);
        internal static string GetQuantities => ResourceManager.GetString("GetQuantities", resourceCulture);
        internal static string GetReceiptInventoryHistory => ResourceManager.GetString("GetReceiptInventoryHistory", resourceCulture);
        internal static string GetResourceLineDetails => ResourceManager.GetString("GetResourceLineDetails", resourceCulture);
        internal static string GetResources => ResourceManager.GetString("GetResources", resourceCulture);
        internal static string GetResourcesByRscView => ResourceManager.GetString("GetResourcesByRscView", resourceCulture);
        internal static string GetResourcesToPass => ResourceManager.GetString("GetResourcesToPass", resourceCulture);
        internal static string GetSalesOrder => ResourceManager.GetString("GetSalesOrder", resourceCulture);
        internal static string GetSalesOrderByResource => ResourceManager.GetString("GetSalesOrderByResource", resourceCulture);
        internal static string GetSequence => ResourceManager.GetString("GetSequence", resourceCulture);
        internal static string GetSubstituteList => ResourceManager.GetString("GetSubstituteList", resourceCulture);
        internal static string GetTileCodesToCloseLinesInDowntime => ResourceManager.GetString("GetTileCodesToCloseLinesInDowntime", resourceCulture);
        internal static string GetTimeBookingsData => ResourceManager.GetString("GetTimeBookingsData", resourceCulture);
        internal static string HistoryQuery => ResourceManager.GetString("HistoryQuery", resourceCulture);
        internal static string IDTProper => ResourceManager.GetString("IDTProper", resourceCulture);
        internal static string IsTaskAssigned => ResourceManager.GetString("IsTaskAssigned", resourceCulture);
        internal static string MaterialIssueList => ResourceManager.GetString("MaterialIssueList", resourceCulture);
        internal static string MaterialReceiptList => ResourceManager.GetString("MaterialReceiptList", resourceCulture);
        internal static string OBIND => ResourceManager.GetString("OBIND", resourceCulture);
        internal static string OprProp => ResourceManager.GetString("OprProp", resourceCulture);
        internal static string ResourceAvalibility => ResourceManager.GetString("ResourceAvalibility", resourceCulture);
        internal static string ResourceBoogedTime => ResourceManager.GetString("ResourceBoogedTime", resourceCulture);
        internal static string ResourceTimesReport => ResourceManager.GetString("ResourceTimesReport", resourceCulture);
        internal static string ResourceWhs => ResourceManager.GetString("ResourceWhs", resourceCulture);
        internal static string RscHistoryBooked => ResourceManager.GetString("RscHistoryBooked", resourceCulture);
        internal static string RscHistoryCurrent => ResourceManager.GetString("RscHistoryCurrent", resourceCulture);
        internal static string RscHistoryFuture => ResourceManager.GetString("RscHistoryFuture", resourceCulture);
        internal static string RscProp => ResourceManager.GetString("RscProp", resourceCulture);
        internal static string SerialsQuery => ResourceManager.GetString("SerialsQuery", resourceCulture);
        internal static string SerialsQueryWithBinLocations => ResourceManager.GetString("SerialsQueryWithBinLocations", resourceCulture);
        internal static string String1 => ResourceManager.GetString("String1", resourceCulture);
        internal static string Tools => ResourceManager.GetString("Tools", resourceCulture);
        internal static string WeightDocuments => ResourceManager.GetString("WeightDocuments", resourceCulture);
    }
}
