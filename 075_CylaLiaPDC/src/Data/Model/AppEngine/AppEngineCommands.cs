/*
 * Wraps the AppEngine service endpoints this client uses, with one async method per operation:
 * login and logout, settings, time entries, documents, checklists, batches, serials, reports and
 * attachments. Every method except two sends its request through the shared
 * BaseModel.AppEngineClient, using an endpoint template from the URL resource class (aliased as
 * URLs). GET-style lookups fill placeholders such as @DocEntry or @Code by string replacement.
 * POST-style calls wrap their arguments in a request model or anonymous object. The client's
 * result is returned as it comes, and a failing call reaches the caller as an exception from the
 * awaited task.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Configurations;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.EmployeeTask;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.TimeBooking;
using CylaLia.PDC.UI.Resources;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.DownTime;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InputOutputCheckList;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemPropertyCheckList;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationCheckList;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PDCSettings;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCheckList;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeQuantityRegistration;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.PickAndPack;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.SAP;
using URLs = CylaLia.PDC.UI.Resources.URLs.URL;

namespace CylaLia.PDC.Data.Model.AppEngine
{
    /// <summary>
    /// Holds no fields, so its methods share nothing but BaseModel.AppEngineClient, and every
    /// awaited client call uses ConfigureAwait(false) because nothing after it needs the caller's
    /// synchronization context.
    /// </summary>
    public class AppEngineCommands
    {
        [Obsolete("From AE 1.8 > we don't use this method")]
        public async Task<List<CompanyDB>> GetAllCompanies(string SQLServer)
        {
            return await BaseModel.AppEngineClient
                .GetObjectAsync<List<CompanyDB>>(URLs.GetCompaniesOLD.Replace("@DatabaseServer", SQLServer))
                .ConfigureAwait(false);
        }
        public async Task<List<CompanyDB>> GetAllCompanies(string userName, string password)
        {
            // Sends the credentials in a POST body rather than in the URL, together with a plugin
            // list that holds the single entry "PDC".
            return await BaseModel.AppEngineClient
                .GetObjectPostAsync<object, List<CompanyDB>>(
                new
                {
                    UserName=userName,
                    Password=password,
                    Plugins=new List<string> { "PDC"}
                },
                URLs.GetCompanies)
                .ConfigureAwait(false);
        }
        public async Task<List<ServerData>> GetServerInstances()
        {
            return await BaseModel.AppEngineClient
                .GetObjectAsync<List<ServerData>>(URLs.GetServerInstances)
                .ConfigureAwait(false);
        }
        [Obsolete("From AE 1.8 > we don't use this method")]
        public async Task<bool> LoginToCompany(string serverInstance, string companySchema, string userName, string password)
        {
            // Passes an empty string as the second Login argument, whereas the newer overload
            // passes the company ID in that position.
            await BaseModel.AppEngineClient
                .Login(new
                {
                    ServerInstance = serverInstance,
                    CompanySchema = companySchema,
                    UserName = userName,
                    Password = password,
                }, string.Empty
                , URLs.LoginToCompanyOLD)
                .ConfigureAwait(false);
            // True comes back whenever Login finishes; a failed login shows up as an exception
            // from the awaited call, never as false.
            return true;
        }
        public async Task<bool> LoginToCompany(string companyID, string userName, string password)
        {
            // The company ID goes to Login twice, once inside the anonymous body and once as the
            // separate second argument.
            await BaseModel.AppEngineClient
                .Login(new
                {
                    CompanyID = companyID,
                    UserName = userName,
                    Password = password,
                },
                companyID
                , URLs.LoginToCompany)
                .ConfigureAwait(false);
            return true;
        }
        public async Task<bool> LogoutFromCompany()
        {
            // An empty object is sent as the logout body; as with login, reaching the return only
            // means the awaited call did not throw.
            await BaseModel.AppEngineClient
               .Logout(new object()
               , URLs.LogoutFromCompany)
               .ConfigureAwait(false);
            return true;
        }
        /// <summary>
        /// Posts the raw query text in a Query field; the caller's choice of T decides what the
        /// response is read into, for example a list of rows or a single value.
        /// </summary>
        public async Task<T> GetQueryResult<T>(string query)
        {
            return await BaseModel.AppEngineClient
                .GetObjectPostAsync<object, T>(new
                {
                    Query = query
                }, URLs.Query)
                .ConfigureAwait(false);
        }
        /// <summary>
        /// Returns dynamic, so callers read the settings without a compile-time model and property
        /// mistakes only show up at run time.
        /// </summary>
        public async Task<dynamic> GetAllPDCSettings()
        {
            return await BaseModel.AppEngineClient
                 .GetObjectAsync<dynamic>(URLs.AllPDCSettings)
                 .ConfigureAwait(false);
        }
        /// <summary>
        /// Appends the code as a path segment: with code "TERM1" the request goes to the
        /// GetPDCSettings URL followed by "/TERM1".
        /// </summary>
        public async Task<dynamic> GetPDCSettings(string code)
        {
            return await BaseModel.AppEngineClient
                .GetObjectAsync<dynamic>(string.Format("{0}/{1}", URLs.GetPDCSettings, code))
                .ConfigureAwait(false);
        }
        public async Task<string> GetPluginVersion()
        {
            return await BaseModel.AppEngineClient
                .GetObjectAsync<string>(URLs.GetPluginVersion)
                .ConfigureAwait(false);
        }
        public async Task<TimeTempRegEntry> GetTimeEntry(string code)
        {
            return await BaseModel.AppEngineClient
                .GetObjectAsync<TimeTempRegEntry>(URLs.GetTimeEntry.Replace("@Code",code))
                .ConfigureAwait(false);
        }
        public async Task<WeightDocument> GetWeightDocument(int docEntry)
        {
            return await BaseModel.AppEngineClient
                .GetObjectAsync<WeightDocument>(URLs.GetWeightDocument.Replace("@DocEntry", docEntry.ToString()))
                .ConfigureAwait(false);
        }
        /// <summary>
        /// Uses the same URL constant through its fully qualified name instead of the URLs alias;
        /// both name one class.
        /// </summary>
        public async Task<TimeTempRegEntry> CreateTimeTempEntry(TimeTempRegEntry entry)
        {
            return await BaseModel.AppEngineClient
                .CreateObjectAsync(entry
                , CylaLia.PDC.UI.Resources.URLs.URL.CreateTimeTempEntry)
                .ConfigureAwait(false);
        }
        /// <summary>
        /// Updates take the key separately from the object, here as a string ID, while several
        /// other updates in this class take an int DocEntry.
        /// </summary>
        public async Task<TimeTempRegEntry> UpdateTimeTempEntry(string entryID, TimeTempRegEntry entry)
        {
            return await BaseModel.AppEngineClient.UpdateObjectAsync(entryID,entry
                , URLs.UpdateTimeTempEntry)
                .ConfigureAwait(false);
        }
        /// <summary>
        /// Removal is done by posting the whole line object, and the bool returned is the server's
        /// answer, not a local check.
        /// </summary>
        public async Task<bool> DeleteTimeTempEntryLine(TimeTempEntryLine line)
        {
            return await BaseModel.AppEngineClient
                .GetObjectPostAsync<TimeTempEntryLine,bool>(line
                , URLs.RemoveTimeTempEntryLine)
                .ConfigureAwait(false);
        }
        public async Task<TimeQuantityRegistration> CreateTimeQuantityRegistration(TimeQuantityRegistration entry)
        {
            return await BaseModel.AppEngineClient
                .CreateObjectAsync(entry
                , URLs.CreateTimeQuantityRegistration)
                .ConfigureAwait(false);
        }
        public async Task<DownTime> CreateDownTime(DownTime downTime)
        {
            return await BaseModel.AppEngineClient
                .CreateObjectAsync(downTime
                , URLs.CreateDownTime)
                .ConfigureAwait(false);
        }
        public async Task<DownTime> GetDownTime(int DocEntry)
        {
            return await BaseModel.AppEngineClient
                .GetObjectAsync<DownTime>(URLs.GetDownTime.Replace("@DocEntry",DocEntry.ToString()))
                .ConfigureAwait(false);
        }
        public async Task<DownTime> UpdateDownTime(int docEntry, DownTime downTime)
        {
            return await BaseModel.AppEngineClient
                .UpdateObjectAsync(docEntry, downTime
                , URLs.UpdateDownTime)
                .ConfigureAwait(false);
        }
        public async Task<PickReceipt> CreatePickReceipt(PickReceipt pickReceipt)
        {
            return await BaseModel.AppEngineClient
                .CreateObjectAsync(pickReceipt
                , URLs.CreatePickReceipt)
                .ConfigureAwait(false);
        }
        public async Task<PickReceipt> GetPickReceipt(int DocEntry)
        {
            return await BaseModel.AppEngineClient
                .GetObjectAsync<PickReceipt>(URLs.GetPickReceipt.Replace("@DocEntry", DocEntry.ToString()))
                .ConfigureAwait(false);
        }
        public async Task<PickReceipt> UpdatePickReceipt(int docEntry, PickReceipt pickReceipt)
        {
            return await BaseModel.AppEngineClient
                .UpdateObjectAsync(docEntry, pickReceipt
                , URLs.UpdatePickReceipt)
                .ConfigureAwait(false);
        }
        public async Task<PickOrder> CreatePickOrder(PickOrder pickOrder)
        {
            return await BaseModel.AppEngineClient
                .CreateObjectAsync(pickOrder
                , URLs.CreatePickOrder)
                .ConfigureAwait(false);
        }
        public async Task<PickOrder> GetPickOrder(int DocEntry)
        {
            return await BaseModel.AppEngineClient
                .GetObjectAsync<PickOrder>(URLs.GetPickOrder.Replace("@DocEntry", DocEntry.ToString()))
                .ConfigureAwait(false);
        }
        public async Task<PickOrder> UpdatePickOrder(int docEntry, PickOrder pickOrder)
        {
            return await BaseModel.AppEngineClient
                .UpdateObjectAsync(docEntry, pickOrder
                , URLs.UpdatePickOrder)
                .ConfigureAwait(false);
        }
        /// <summary>
        /// Wraps the object type and table name in a UDFReqData request body, so both travel in the
        /// POST rather than the URL.
        /// </summary>
        public async Task<UDFITems> GetUDFs(ObjectTypes typeOfObject, string tableName)
        {
            return await BaseModel.AppEngineClient
                .GetObjectPostAsync<UDFReqData, UDFITems>
                (new UDFReqData { Type = typeOfObject, TableName = tableName }
                , URLs.GetUDFs)
                .ConfigureAwait(false);
        }
        /// <summary>
        /// Reuses EmployeeData as the request body, filling only EmployeeID and SettingsCode for
        /// this lookup.
        /// </summary>
        public async Task<PDCSettings> GetActiveSettings(int employeeID, string terminalSettingsCode)
        {
            return await BaseModel.AppEngineClient
                .GetObjectPostAsync<EmployeeData, PDCSettings>
                (new EmployeeData { EmployeeID = employeeID, SettingsCode = terminalSettingsCode }
                , URLs.GetActiveSettings)
                .ConfigureAwait(false);
        }
        /// <summary>
        /// When no resource code is given, the literal text "Empty" is sent as RscCode, not null.
        /// </summary>
        public async Task<List<TimeTempRegEntry>> GetTimeEntries(int employeeID, string rscCode = "Empty")
        {
            return await BaseModel.AppEngineClient
                .GetObjectPostAsync<EmployeeData, List<TimeTempRegEntry>>
                (new EmployeeData { EmployeeID = employeeID, RscCode = rscCode }
                , URLs.GetTimeEntries)
                .ConfigureAwait(false);
        }
        public async Task<AdditionalTaskInformation> GetAdditionalTaskInformation(int morEntry, int morLineNum)
        {
            if (morEntry!=0)
            {
            return await BaseModel.AppEngineClient
                .GetObjectAsync<AdditionalTaskInformation>(URLs.GetAdditionalTaskInformation
                .Replace("@MorDocEntry", morEntry.ToString())
                .Replace("@MorLineNum", morLineNum.ToString())
                )
                .ConfigureAwait(false);
            }

            // Callers get a newly constructed default instance instead of null when no request was
            // made.
            return new AdditionalTaskInformation();
        }
        public async Task<BaseTaskInformation> GetBaseTaskInformation(int morEntry,string rscCode)
        {
            // Both a non-zero entry and a non-empty resource code are needed; morEntry 7 with a
            // null or "" rscCode returns an empty model without contacting the server.
            if (morEntry != 0 && !string.IsNullOrEmpty(rscCode))
            {
                return await BaseModel.AppEngineClient
                    .GetObjectPostAsync<CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.ManOrderData, BaseTaskInformation>
                    (new CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.ManOrderData {ManOrderDocEntry=morEntry,RscCode=rscCode }
                    , CylaLia.PDC.UI.Resources.URLs.URL.GetBaseTaskInformation)
                    .ConfigureAwait(false);
            }
            // Mirrors the fallback above, so callers can read the result without a null check in
            // either case.
            return new BaseTaskInformation();
        }
        public async Task<TimeBookingModel> CreateTimeBooking(TimeBookingModel model)
        {
            return await BaseModel.AppEngineClient
                .CreateObjectAsync(model, URLs.CreateTimeBooking)
                .ConfigureAwait(false);
        }
        /// <summary>
        /// All five arguments go into one ItemData body; hasBin is sent next to BinLocation, so the
        /// bin number is passed even when hasBin is false.
        /// </summary>
        public async Task<List<BatchSerialModel>> GetBatchesForItem(string itemCode, string revisionCode, string WhsCode,int BinLocation , bool hasBin)
        {
            return await BaseModel.AppEngineClient
                .GetObjectPostAsync<ItemData, List<BatchSerialModel>>(new ItemData() {
                ItemCode=itemCode,RevisionCode=revisionCode,WhsCode=WhsCode,BinLocation=BinLocation,HasBin=hasBin}
                , URLs.GetBatchesForItem)
                .ConfigureAwait(false);
        }
        /// <summary>
        /// Posts the caller's BatchRequiredData as it is and returns whatever batch data the server
        /// generates.
        /// </summary>
        public async Task<GeneratedBatchData> GenerateBatch(BatchRequiredData data)
        {
            return await BaseModel.AppEngineClient
                .GetObjectPostAsync<BatchRequiredData, GeneratedBatchData>(data
                , URLs.GenerateBatch)
                .ConfigureAwait(false);
        }
        /// <summary>
        /// Goes through CreateObjectAsync although the name says update, so the RFID data is posted
        /// to the create-style call.
        /// </summary>
        public async Task<RFIDdata> UpdateRFIDForEmpl(RFIDdata data)
        {
            return await BaseModel.AppEngineClient
                .CreateObjectAsync(data
                , URLs.UpdateRFIDForEmpl)
                .ConfigureAwait(false);
        }
        /// <summary>
        /// The response is read positionally into seven-item tuples, so its field order must keep
        /// matching the tuple's type arguments.
        /// </summary>
        public async Task<List<Tuple<string, string, DateTime, string, string, string, int>>> GetAttachments(AttachmentsReqData data)
        {
            return await BaseModel.AppEngineClient
                .GetObjectPostAsync<AttachmentsReqData, List<Tuple<string, string, DateTime, string, string, string, int>>>(data
                , URLs.GetAttachments)
                .ConfigureAwait(false);
        }
        public async Task<List<WeightDocument>> GetWeightDocuments()
        {
            return await BaseModel.AppEngineClient
                .GetObjectAsync<List<WeightDocument>>(URLs.GetWeightDocuments)
                .ConfigureAwait(false);
        }
        public async Task<WeightDocument> UpdateWeightDocument(string entryID, WeightDocument entry)
        {
            return await BaseModel.AppEngineClient
                .UpdateObjectAsync(entryID, entry
                , URLs.UpdateWeightDocument)
                .ConfigureAwait(false);
        }
        public async Task<WeightDocument> CreateWeightDocument(WeightDocument entry)
        {
            return await BaseModel.AppEngineClient
                .CreateObjectAsync(entry
                , CylaLia.PDC.UI.Resources.URLs.URL.CreateWeightDocument)
                .ConfigureAwait(false);
        }
        public async Task<WeightLog> CreateWeightLog(WeightLog log)
        {
            return await BaseModel.AppEngineClient
                .CreateObjectAsync(log
                , CylaLia.PDC.UI.Resources.URLs.URL.CreateWeightLog)
                .ConfigureAwait(false);
        }
        /// <summary>
        /// Posts the same TimeBookingModel type that CreateTimeBooking creates, and returns the
        /// server's bool result.
        /// </summary>
        public async Task<bool> PassTaskToOtherResource(TimeBookingModel data)
        {
            return await BaseModel.AppEngineClient
                .GetObjectPostAsync<TimeBookingModel, bool>(data
                , URLs.PassTaskToOtherResource).ConfigureAwait(false);
        }
        public async Task<string> GetDBType()
        {
            return await BaseModel.AppEngineClient
                .GetObjectAsync<string>(CylaLia.PDC.UI.Resources.URLs.URL.GetDBType)
                .ConfigureAwait(false);
        }
        /// <summary>
        /// Reads the QC test by int DocEntry, while the update below takes the key as a string.
        /// </summary>
        public async Task<QualityControlTest2> GetQCTest(int docEntry)
        {
            return await BaseModel.AppEngineClient
                .GetObjectAsync<QualityControlTest2>(CylaLia.PDC.UI.Resources.URLs.URL.GetQCTest.Replace("@DocEntry",docEntry.ToString()))
                .ConfigureAwait(false);
        }
        public async Task<QualityControlTest2> UpdateQCTest(string docEntry, QualityControlTest2 entry)
        {
            return await BaseModel.AppEngineClient
                .UpdateObjectAsync(docEntry, entry, CylaLia.PDC.UI.Resources.URLs.URL.UpdateQCTest)
                .ConfigureAwait(false);
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can post activities; the bool result comes from
        /// the server.
        /// </summary>
        internal async Task<bool> CreateActivity(ActivityModel actModel)
        {
            return await BaseModel.AppEngineClient
                .GetObjectPostAsync<ActivityModel,bool>(actModel, CylaLia.PDC.UI.Resources.URLs.URL.CreateActivity)
                .ConfigureAwait(false);
        }
        /// <summary>
        /// Posts the query model and gets back the column information the server reports for it.
        /// </summary>
        public async Task<List<ColumnInformation>> GetColumnsType(QueryModel queryModel)
        {
            return await BaseModel.AppEngineClient
                .GetObjectPostAsync<QueryModel,List<ColumnInformation>>(queryModel
                , CylaLia.PDC.UI.Resources.URLs.URL.GetColumnsType)
                .ConfigureAwait(false);
        }
        /// <summary>
        /// Returns the report as raw bytes; saving or showing them is left to the caller.
        /// </summary>
        public async Task<byte[]> GetReportDocument(ReportModel reportModel)
        {
            return await BaseModel.AppEngineClient
                .GetObjectPostAsync<ReportModel, byte[]>(reportModel
                , CylaLia.PDC.UI.Resources.URLs.URL.GetReportDocument)
                .ConfigureAwait(false);
        }
        /// <summary>
        /// Groups an attachment's content bytes with its file name, extension and an image flag.
        /// </summary>
        public class AttachmentResult
        {
            public byte[] Bytes { get; set; }
            public string FileName { get; set; }
            public string FileExtension { get; set; }
            public bool IsImage { get; set; }
        }
        /// <summary>
        /// Both customization saves go through the create call and return the stored settings data.
        /// </summary>
        public async Task<CustomizationSettingsData> SaveColumnSettingsToEmployee(CustomizationSettingsData settingsData)
        {
            return await BaseModel.AppEngineClient
                .CreateObjectAsync(settingsData, URLs.SaveColumnSettingsToEmployee)
                .ConfigureAwait(false);
        }
        /// <summary>
        /// Updates settings by their string code, the same code form that GetPDCSettings puts into
        /// its URL.
        /// </summary>
        public async Task<PDCSettings> UpdatePDCSettings(string code, PDCSettings pdcSettings)
        {
            return await BaseModel.AppEngineClient
                .UpdateObjectAsync(code, pdcSettings
                , URLs.UpdatePDCSettings)
                .ConfigureAwait(false);
        }
        public async Task<CustomizationSettingsData> SaveFieldsSettings(CustomizationSettingsData settingsData)
        {
            return await BaseModel.AppEngineClient
                .CreateObjectAsync(settingsData, URLs.SaveFieldsSettings)
                .ConfigureAwait(false);
        }
        public async Task<ItemPropertyCheckList> GetItemPropertyCheckList(string pCode)
        {
            return await BaseModel.AppEngineClient
                .GetObjectAsync<ItemPropertyCheckList>(URLs.GetItemPropertyCheckList.Replace("@Code", pCode))
                .ConfigureAwait(false);
        }
        public async Task<ItemPropertyCheckList> UpdateItemPropertyCheckList(string code, ItemPropertyCheckList checkList)
        {
            return await BaseModel.AppEngineClient
                .UpdateObjectAsync(code
                , checkList
                , URLs.UpdateItemPropertyCheckList)
                .ConfigureAwait(false);
        }
        public async Task<ItemPropertyCheckList> CreateItemPropertyCheckList(ItemPropertyCheckList checkList)
        {
            return await BaseModel.AppEngineClient
                .CreateObjectAsync(checkList
                , URLs.CreateItemPropertyCheckList)
                .ConfigureAwait(false);
        }
        public async Task<OperationCheckList> GetOperationCheckList(string pCode)
        {
            return await BaseModel.AppEngineClient
                .GetObjectAsync<OperationCheckList>(URLs.GetOperationCheckList.Replace("@Code", pCode))
                .ConfigureAwait(false);
        }
        public async Task<OperationCheckList> UpdateOperationCheckList(string code, OperationCheckList checkList)
        {
            return await BaseModel.AppEngineClient
                .UpdateObjectAsync(code
                , checkList
                , URLs.UpdateOperationCheckList)
                .ConfigureAwait(false);
        }
        public async Task<OperationCheckList> CreateOperationCheckList(OperationCheckList checkList)
        {
            return await BaseModel.AppEngineClient
                .CreateObjectAsync(checkList
                , URLs.CreateOperationCheckList)
                .ConfigureAwait(false);
        }
        public async Task<ResourceCheckList> GetResourceCheckList(string pCode)
        {
            return await BaseModel.AppEngineClient
                .GetObjectAsync<ResourceCheckList>(URLs.GetResourceCheckList.Replace("@Code", pCode))
                .ConfigureAwait(false);
        }
        public async Task<ResourceCheckList> UpdateResourceCheckList(string code, ResourceCheckList checkList)
        {
            return await BaseModel.AppEngineClient
                .UpdateObjectAsync(code
                , checkList
                , URLs.UpdateResourceCheckList)
                .ConfigureAwait(false);
        }
        public async Task<ResourceCheckList> CreateResourceCheckList(ResourceCheckList checkList)
        {
            return await BaseModel.AppEngineClient
                .CreateObjectAsync(checkList
                , URLs.CreateResourceCheckList)
                .ConfigureAwait(false);
        }
        public async Task<InputOutputCheckList> GetInputOutputCheckList(string pCode)
        {
            return await BaseModel.AppEngineClient
                .GetObjectAsync<InputOutputCheckList>(URLs.GetInputOutputCheckList.Replace("@Code", pCode))
                .ConfigureAwait(false);
        }
        public async Task<InputOutputCheckList> UpdateInputOutputCheckList(string code, InputOutputCheckList checkList)
        {
            return await BaseModel.AppEngineClient
                .UpdateObjectAsync(code
                , checkList
                , URLs.UpdateInputOutputCheckList)
                .ConfigureAwait(false);
        }
        public async Task<InputOutputCheckList> CreateInputOutputCheckList(InputOutputCheckList checkList)
        {
            return await BaseModel.AppEngineClient
                .CreateObjectAsync(checkList
                , URLs.CreateInputOutputCheckList)
                .ConfigureAwait(false);
        }
        /// <summary>
        /// Both serial calls post a request model and read the response into a list of
        /// GeneratedSerialData.
        /// </summary>
        public async Task<List<GeneratedSerialData>> GenerateSerials(SerialRequiredData serReqData)
        {
            return await BaseModel.AppEngineClient
                .GetObjectPostAsync<SerialRequiredData, List<GeneratedSerialData>>(serReqData
                , URLs.GenerateSerials)
                .ConfigureAwait(false);
        }
        public async Task<List<GeneratedSerialData>> GetSerialsData(SerialWhsReqData serReqData)
        {
            return await BaseModel.AppEngineClient
                .GetObjectPostAsync<SerialWhsReqData, List<GeneratedSerialData>>(serReqData
                , URLs.GetSerialsData)
                .ConfigureAwait(false);
        }
        /// <summary>
        /// The response is requested as a string but handed back as dynamic, so callers receive
        /// that string typed dynamically.
        /// </summary>
        public async Task<dynamic> SetLabelSettings(LabelSettings labelSettings)
        {
            return await BaseModel.AppEngineClient
                .GetObjectPostAsync<LabelSettings, string>(labelSettings
                , URLs.SetLabelSettings).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads the server's version model with a plain GET that sends no arguments.
        /// </summary>
        public async Task<AEVersionModel> GetAEVersion()
        {
            return await BaseModel.AppEngineClient
                .GetObjectAsync<AEVersionModel>
                (URLs.GetAEVersion)
                .ConfigureAwait(false);
        }
        public async Task<string> GetDBName()
        {
            return await BaseModel.AppEngineClient
                .GetObjectAsync<string>
                (URLs.GetDBName)
                .ConfigureAwait(false);
        }

        public async Task<string> GetAttachmentAsBase64(string attachmentSource, string key, string attachmentField, int lineNum)
        {
            return await BaseModel.AppEngineClient
                .GetObjectAsync<string>
                (URLs.GetAttachmentAsBase64.Replace("@attachmentSource", attachmentSource).Replace("@key", key).Replace("@attachmentField", attachmentField).Replace("@lineNum", lineNum.ToString()))
                .ConfigureAwait(false);
        }
        /// <summary>
        /// The server's date and time come back as a string and are not parsed here.
        /// </summary>
        public async Task<string> GetSystemDateTime()
        {
            return await BaseModel.AppEngineClient
                .GetObjectAsync<string>
                (URLs.GetSystemDateTime)
                .ConfigureAwait(false);
        }
        /// <summary>
        /// Sends the three integers as one Tuple in the order pickEntry, pickLineNum,
        /// requiredLineNum through the create call, so the server receives them positionally.
        /// </summary>
        internal async Task<dynamic> RemoveLinesFromPickReceipt(int pickEntry, int pickLineNum, int requiredLineNum)
        {
            return await BaseModel.AppEngineClient
                .CreateObjectAsync(new Tuple<int,int,int>(pickEntry,pickLineNum,requiredLineNum)
                , URLs.RemoveLinesFromPickReceipt).ConfigureAwait(false);
        }

        /// <summary>
        /// Same payload layout as the pick receipt removal above, sent to the pick order endpoint.
        /// </summary>
        internal async Task<dynamic> RemoveLinesFromPickOrder(int pickEntry, int pickLineNum, int requiredLineNum)
        {
            return await BaseModel.AppEngineClient
                .CreateObjectAsync(new Tuple<int,int,int>(pickEntry,pickLineNum,requiredLineNum)
                , URLs.RemoveLinesFromPickOrder).ConfigureAwait(false);
        }

        /// <summary>
        /// Passes the caller's two-item tuple unchanged as the body of a create call, and returns
        /// the result as dynamic.
        /// </summary>
        internal async Task<dynamic> SetManagementBoardFilter(Tuple<int,string> tuple)
        {
            return await BaseModel.AppEngineClient
                .CreateObjectAsync(tuple, URLs.SetManagementBoardFilter).ConfigureAwait(false);
        }
    }
}
