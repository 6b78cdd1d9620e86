using System;
using System.Collections.Generic;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.EmployeeTask;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.PickAndPack;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.SAP;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.TimeBooking;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PDCSettings;
using CylaLia.ProcessForce.API.Documents.TimeTempRegEntry;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PickOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PickReceipt;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Services
{
    /// <summary>
    /// What the PDC controllers ask of BaseService (registered in PluginRegistry); each call works on the company of
    /// the caller's session.
    /// </summary>
    public interface IBaseService
    {
        IPDCSettings GetPDCSettingsForEmployee(int employeeID, string settingsCode, IProcessForceCompany Company);
        List<ITimeTempRegEntry> GetTimeEntriesForEmployee(int employeeID, string RscCode, IProcessForceCompany company);
        BaseTaskInformation GetBaseTaskInformation(int morEntry, string rscCode, IProcessForceCompany company);
        AdditionalTaskInformation GetTaskInformation(int morEntry, int morLineNum, IProcessForceCompany company);
        TimeBookingModel CreateTimeBooking(TimeBookingModel timeBookingModel, IProcessForceCompany company);
        List<BatchSerialModel> GetBatches(string itemCode, string revisionCode, string WhsCode, int BinLocation, bool hasBin, IProcessForceCompany company);
        PickOrder CreatePickOrder(PickOrder pickOrderModel, PickOrderSerializer serializer, IProcessForceCompany company);
        GeneratedBatchData GenerateBatch(BatchRequiredData requiredData, IProcessForceCompany company);
        PickReceipt CreatePickReceipt(PickReceipt pickReceiptModel, PickReceiptSerializer serializer, IProcessForceCompany company);
        UDFITems GetUDFs(ObjectTypes type, string tableName, IProcessForceCompany company);
        List<Tuple<string, string, DateTime, string, string, string, int>> GetAttachments(AttachmentsReqData data, IProcessForceCompany company);
        bool RemoveTimeTempEntryLine(TimeTempEntryLine line, IProcessForceCompany company);
        /// <summary>
        /// True only when the follow-up time entry is added.
        /// </summary>
        bool PassTaskToOtherResource(TimeBookingModel model, IProcessForceCompany company);
        /// <summary>
        /// Returns true whenever AddActivity does not throw.
        /// </summary>
        bool CreateActivity(ActivityModel model, IProcessForceCompany company);
        List<ColumnInformation> GetColumnsType(QueryModel queryModel, IProcessForceCompany company);
        /// <summary>
        /// Raw template bytes of the default print layout, already decoded from Base64.
        /// </summary>
        byte[] GetReportDocument(ReportModel reportModel, IProcessForceCompany company);
        CustomizationSettingsData SaveColumnSettingsToEmployee(CustomizationSettingsData model, IProcessForceCompany company);
        CustomizationSettingsData SaveFieldsSettings(CustomizationSettingsData model, IProcessForceCompany company);
        RFIDdata UpdateRFIDForEmpl(RFIDdata data, IProcessForceCompany company);
        List<GeneratedSerialData> GenerateSerials(SerialRequiredData serialRequiredData, IProcessForceCompany company);
        List<GeneratedSerialData> GetSerialsData(SerialWhsReqData serialWhsReqData, IProcessForceCompany company);
        /// <summary>
        /// Returns "Ok" or the error message and does not throw.
        /// </summary>
        string SetLabelSettings(LabelSettings _labelSettings, IProcessForceCompany company);
        /// <summary>
        /// The int triple is (DocEntry, picked line number, required line number). The same triple
        /// comes back.
        /// </summary>
        Tuple<int, int, int> RemoveLinesFromPickReceipt(Tuple<int, int, int> tuple, IProcessForceCompany company);
        Tuple<int, int, int> RemoveLinesFromPickOrder(Tuple<int, int, int> tuple, IProcessForceCompany company);
        /// <summary>
        /// Item1 is the employee key, and Item2 is the filter XML stored on that employee.
        /// </summary>
        string SetManagementBoardFilter(Tuple<int, string> tuple, IProcessForceCompany company);
    }
}
