/*
 * Writes shop-floor data into the SAP Business One company through the DI API and the ProcessForce
 * API, and reads data back through raw queries. The writes reassign a resource on a manufacturing
 * order and add a time entry for it, add activities, save settings and employee user fields, and
 * edit pick receipts. The reads return a query's column types, the default report template as
 * bytes, and the available serial numbers. Every method takes the company handle per call, and
 * none of them share state in this part of the class. GetSerialsData is the only caller of the
 * EscapeSqlLiteral helper.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.PickAndPack;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.SAP;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.TimeBooking;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.DI.Setup.UDO.Model;
using CylaLia.Core.Connection;
using SAPbobsCOM;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Activity = SAPbobsCOM.Activity;
using ColumnInformation = CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.ColumnInformation;
using Query = CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.Query;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.PickReceipt;
using CylaLia.ProcessForce.API.Documents.TimeTempRegEntry;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using CylaLia.ProcessForce.API.Configuration.Label;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Services
{
    public partial class BaseService : IBaseService
    {
        /// <summary>
        /// Changes the resource line on the IManufacturingOrder first. Then, only when newEntry is
        /// set and IsPassToOtherRsc is true, it adds an open time entry for PassEmpID on the new
        /// resource. Only a successful Add returns true. A null model or a MorDocEntry of zero or
        /// less returns false at once. When there is no new entry, the method returns false even
        /// though ChangeResourceOnMOR has already been called.
        /// </summary>
        public bool PassTaskToOtherResource(TimeBookingModel model, IProcessForceCompany company)
        {
            if (model != null && model.MorDocEntry > 0)
            {
                // FIRST CHANGE RESOURCE: 
                var mOR = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(company.Token,CylaLia.ProcessForce.API.Core.ObjectTypes.ManufacturingOrder) as IManufacturingOrder;

                mOR.GetByKey(model.MorDocEntry.ToString());

                // The line number returned here is later written to the time entry's U_RscLine,
                // which links the entry to the resource row that was just changed.
                var rscLine = CylaLia.ProcessForce.API.Tools.PDCTools.ChangeResourceOnMOR(mOR, model.ResourceLine, model.PassRscCode);

                if (model.newEntry != null && model.IsPassToOtherRsc)
                {
                    ITimeTempRegEntry timeEntry = (ITimeTempRegEntry)(
                    company.CreatePFObject(CylaLia.ProcessForce.API.Core.ObjectTypes.TimeTempRegEntry)
                    );

                    // The entry points back to the order by both DocEntry and DocNum. Its date
                    // comes from ConnectionHolder for this company token, not from the local
                    // clock.
                    timeEntry.U_BaseEntry = mOR.DocEntry;
                    timeEntry.U_BaseNum = mOR.DocNum;
                    timeEntry.U_DocDate = ConnectionHolder.GetCompanyDateTime(company.Token);
                    timeEntry.U_EmplID = model.PassEmpID;
                    timeEntry.U_Status = "O";

                    timeEntry.U_OprCode = model.newEntry.U_OprCode;
                    timeEntry.U_OprName = model.newEntry.U_OprName;
                    // Value on a nullable throws InvalidOperationException when newEntry carries
                    // no U_OprSequence.
                    timeEntry.U_OprSequence = model.newEntry.U_OprSequence.Value;
                    timeEntry.U_RscCode = model.PassRscCode;
                    timeEntry.U_RscLine = rscLine;

                    // Add returns a nonzero code on failure. That code and the error text are
                    // dropped, and the caller sees only false.
                    if (timeEntry.Add() != 0)
                    {
                        return false;
                    }

                    return true;
                }
                return false;
            }
            else return false;
        }

        /// <summary>
        /// Builds an Activity through the company's ActivitiesService, fills it from the model, and
        /// tags it with user fields that tie it to an order operation and resource line. It returns
        /// true whenever AddActivity returns.
        /// </summary>
        public bool CreateActivity(ActivityModel model, IProcessForceCompany company)
        {
            var aCompService = company.SapCompany.GetCompanyService();
            var aActService = aCompService.GetBusinessService(ServiceTypes.ActivitiesService) as ActivitiesService;
            var aAct = aActService.GetDataInterface(ActivitiesServiceDataInterfaces.asActivity) as Activity;

            aAct.Activity = (BoActivities)model.act;
            aAct.ActivityType = model.actType;
            aAct.Subject = model.subject;
            aAct.Details = model.details;
            aAct.Notes = model.remarks;
            aAct.StartDate = model.startDate;
            aAct.EndDuedate = model.endDate;
            // The same DateTime values fill both the date and the time properties, so the
            // time-of-day parts of startDate and endDate set the activity's times.
            aAct.StartTime = model.startDate;
            aAct.EndTime = model.endDate;

            // A userID of zero routes the activity to the employee. Any other userID wins, and
            // employeeID is then ignored. Example: userID 0 with employeeID 12 sets
            // HandledByEmployee to 12.
            if (model.userID == 0)
            {
                aAct.HandledByEmployee = model.employeeID;
            }
            else
            {
                aAct.HandledBy = model.userID;
            }

            aAct.DocType = "4";
            aAct.DocEntry = model.docEntry;

            // The user fields are looked up by alias, so each alias must exist as a user-defined
            // field on activities, or Item fails before anything is added.
            var aUserFieldsMD = aAct.UserFields;
            var U_DocType = aUserFieldsMD.Item("U_DocType");
            var U_DocKey = aUserFieldsMD.Item("U_DocKey");
            var U_DocNum = aUserFieldsMD.Item("U_DocNum");
            var U_Source = aUserFieldsMD.Item("U_Source");
            var U_OprCode = aUserFieldsMD.Item("U_OprCode");
            var U_ResCode = aUserFieldsMD.Item("U_RscCode");
            var U_OprLineNum = aUserFieldsMD.Item("U_OprLineNum");
            var U_ResLineNum = aUserFieldsMD.Item("U_RscLineNum");
            var U_PDCRefC = aUserFieldsMD.Item("U_PDCRefC");


            // Numeric keys are stored as strings. The fixed type and source values mark the
            // activity as coming from this plugin for that order.
            U_DocType.Value = "CT_PF_ManufacOrd";
            U_DocKey.Value = model.morDocEntry.ToString();
            U_DocNum.Value = model.morDocNum.ToString();
            U_Source.Value = "PDC";
            U_OprCode.Value = model.operationCode;
            U_ResCode.Value = model.resourceCode;
            U_OprLineNum.Value = model.operationLineNum;
            U_ResLineNum.Value = model.resourceLineNum;
            U_PDCRefC.Value = model.tileCode;

            var res = aActService.AddActivity(aAct);

            // Releases every COM object taken above, each user field included, so the DI handles
            // are freed right away rather than at finalisation.
            Memory.ReleaseComObject(aAct, aActService, aCompService, aUserFieldsMD, U_DocType, U_DocKey, U_DocNum, U_Source, U_OprCode, U_ResCode, U_OprLineNum, U_ResLineNum, U_PDCRefC, res);

            return true;
        }

        /// <summary>
        /// Executes the query text and reads only the field metadata of the recordset, never its
        /// rows. The result is one name and type pair per column, in column order.
        /// </summary>
        public List<ColumnInformation> GetColumnsType(QueryModel queryModel, IProcessForceCompany company)
        {
            var queryManager = new QueryManager();
            queryManager.CommandText = queryModel.Query;

            List<ColumnInformation> outList = new List<ColumnInformation>();

            using (CTRecordset recordset = queryManager.Execute(company.Token))
            {
                for (int i = 0; i < recordset.Fields.Count; i++)
                {
                    var field = recordset.Fields.Item(i);
                    Type clrType = typeof(string);
                    // Only three DI field types are mapped. Every other type stays string.
                    // Example: columns ItemCode (alphanumeric) and Quantity (db_Float) give
                    // (ItemCode, string) and (Quantity, double).
                    switch (field.Type)
                    {
                        case BoFieldTypes.db_Numeric:
                            clrType = typeof(int);
                            break;

                        case BoFieldTypes.db_Date:
                            clrType = typeof(DateTime);
                            break;

                        case BoFieldTypes.db_Float:
                            clrType = typeof(double);
                            break;
                    }
                    outList.Add(new ColumnInformation()
                    {
                        Name = field.Name,
                        Type = clrType
                    });
                }
            }

            return outList;
        }

        /// <summary>
        /// Looks up the default print layout code for the employee, document type and SAP user. It
        /// then reads that layout's Template blob from RDOC and decodes the base64 content into raw
        /// bytes.
        /// </summary>
        public byte[] GetReportDocument(ReportModel reportModel, IProcessForceCompany company)
        {
            // GetQuery returns the HANA form of the query when DbServerType is dst_HANADB, and the
            // other dialect's form otherwise.
            var query = CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.QueryBase.GetQuery(Query.GetDefaultPrintForm, company.DbServerType == BoDataServerTypes.dst_HANADB);

            var queryManager = new QueryManager() { CommandText = query };
            queryManager.AddParameter("UserID", reportModel.EmployeeID.ToString());
            queryManager.AddParameter("DocType", reportModel.Type);
            queryManager.AddParameter("SapUserName", reportModel.SapUserName);

            string docCode = string.Empty;

            using (var recordset = queryManager.Execute(company.Token))
            {
                if (recordset.RecordCount > 0)
                {
                    // Only the first row's DEFLT_REP is used. With no rows, docCode stays empty,
                    // and the blob lookup below still runs with that key.
                    docCode = recordset.Fields.Item("DEFLT_REP").Value;
                }
            }

            var aCompService = company.SapCompany.GetCompanyService();
            BlobParams aBlobParams = aCompService.GetDataInterface(SAPbobsCOM.CompanyServiceDataInterfaces.csdiBlobParams) as BlobParams;
            aBlobParams.Table = "RDOC";
            aBlobParams.Field = "Template";
            // The blob row is selected by a single DocCode key segment.
            var aKeySegment = aBlobParams.BlobTableKeySegments.Add();
            aKeySegment.Name = "DocCode";
            aKeySegment.Value = docCode;

            Blob aBlob = aCompService.GetDataInterface(SAPbobsCOM.CompanyServiceDataInterfaces.csdiBlob) as Blob;

            var aResult = aCompService.GetBlob(aBlobParams);

            var aBase64String = aResult.Content;

            // GetBlob returns the content as base64 text. FromBase64String throws FormatException
            // if the content is not valid base64.
            var outBytes = Convert.FromBase64String(aBase64String);

            return outBytes;
        }

        /// <summary>
        /// Stores the serialized column settings in the employee's U_PDC_XML user field and hands
        /// back the same model. The results of GetByKey and Update are not read.
        /// </summary>
        public CustomizationSettingsData SaveColumnSettingsToEmployee(CustomizationSettingsData model, IProcessForceCompany company)
        {
            SAPbobsCOM.EmployeesInfo employee = company.CreateSapObject(BoObjectTypes.oEmployeesInfo) as SAPbobsCOM.EmployeesInfo;
            employee.GetByKey(model.emplID);
            employee.UserFields.Fields.Item("U_PDC_XML").Value = model.serializedData;
            employee.Update();
            return model;
        }

        /// <summary>
        /// Adds or updates one CT_PF_USERSETT record. An empty model.code creates a new row with a
        /// generated code, and a set code loads the existing row. The same IsNullOrEmpty test is
        /// repeated below to pick Add or Update, so the two tests must stay in step. The generated
        /// code is not copied into the model, so the returned model still has no code.
        /// </summary>
        public CustomizationSettingsData SaveFieldsSettings(CustomizationSettingsData model, IProcessForceCompany company)
        {
            var oCompService = ConnectionHolder.GetCompany(company.Token).GetCompanyService();
            var oGenService = oCompService.GetGeneralService("CT_PF_USERSETT");

            try
            {
                GeneralData oGenData;
                if (string.IsNullOrEmpty(model.code))
                {
                    oGenData = (SAPbobsCOM.GeneralData)(oGenService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData));
                    CylaLia.Core.DI.Tools.CodeGenerator cg = new CylaLia.Core.DI.Tools.CodeGenerator("CT_PF_OUST");
                    oGenData.SetProperty("Code", cg.GenerateCode(company.Token));
                }
                else
                {
                    SAPbobsCOM.GeneralDataParams oGeneralParams = (SAPbobsCOM.GeneralDataParams)
                    (oGenService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams));
                    oGeneralParams.SetProperty("Code", model.code);

                    oGenData = (SAPbobsCOM.GeneralData)(oGenService.GetByParams(oGeneralParams));
                }

                // The setting name and user sign are fixed values, so every call writes the same
                // kind of setting. Only U_LValue carries the caller's data.
                oGenData.SetProperty("U_Settting", "PDC_FiledSetting");
                oGenData.SetProperty("U_UserSign", -1);
                oGenData.SetProperty("U_LValue", model.serializedData);

                if (string.IsNullOrEmpty(model.code))
                {
                    oGenService.Add(oGenData);
                }
                else
                {
                    oGenService.Update(oGenData);
                }
            }
            finally
            {
                // The finally block releases both services even when Add, Update or GetByKey
                // throws.
                Memory.ReleaseComObject(oCompService);
                Memory.ReleaseComObject(oGenService);
            }


            return model;
        }

        /// <summary>
        /// Writes data.assignRFID into the employee's U_PDC_RFID_UID field and returns the input
        /// unchanged. The business object comes straight from ConnectionHolder for the company
        /// token.
        /// </summary>
        public RFIDdata UpdateRFIDForEmpl(RFIDdata data, IProcessForceCompany company)
        {
            SAPbobsCOM.EmployeesInfo employee = ConnectionHolder.GetCompany(company.Token)
                .GetBusinessObject(BoObjectTypes.oEmployeesInfo) as SAPbobsCOM.EmployeesInfo;

            employee.GetByKey(data.emplID);

            employee.UserFields.Fields.Item("U_PDC_RFID_UID").Value = data.assignRFID;

            employee.Update();

            return data;
        }

        /// <summary>
        /// Calls GenerateSerial NumberOfSerials times for the same item and classification. Each
        /// call yields a serial number and, through out parameters, a lot number and a
        /// manufacturing serial. A count of zero or less returns an empty list.
        /// </summary>
        public List<GeneratedSerialData> GenerateSerials(SerialRequiredData serialRequiredData, IProcessForceCompany company)
        {
            List<GeneratedSerialData> outList = new List<GeneratedSerialData>();

            // The out variables are reused on every pass. Each value is copied into its own
            // GeneratedSerialData before the next call overwrites it.
            string lotNumber = null;
            string manSerial = string.Empty;
            for(int i = 0; i < serialRequiredData.NumberOfSerials; i ++)
            {
                var serialData = new GeneratedSerialData();
                serialData.SerialNumber = company.GenerateSerial(serialRequiredData.ItemCode, serialRequiredData.Classification, out lotNumber, out manSerial);
                serialData.LotNumber = lotNumber;
                serialData.ManufacturingSerialNumber = manSerial;
                outList.Add(serialData);
            }

            return outList;
        }

        /// <summary>
        /// Lists the available serials of an item in a warehouse, using the bin-managed query when
        /// hasBin is set. Every OSRN user-defined field is added as an extra selected column. When
        /// BinLocation is positive, only rows in that bin are kept.
        /// </summary>
        public List<GeneratedSerialData> GetSerialsData(SerialWhsReqData serialWhsReqData, IProcessForceCompany company)
        {
            var udfList = UDFTools.GetUDFFromSystemTable(company.Token, "OSRN");
            StringBuilder udfAliases = new StringBuilder();
            if (udfList.Count > 0)
            {
                foreach(ICustomField field in udfList)
                {
                    // Example: a field named Color adds , T0."U_Color" as "Color". The whole list
                    // fills the query's third placeholder.
                    udfAliases.AppendFormat(", T0.\"U_{0}\" as \"{0}\"", field.GetName());
                }
            }
            var query = string.Empty;

            if (serialWhsReqData.hasBin)
            {
                query = CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.QueryBase
                    .GetQuery(Query.GetAvailableSerialBinMngm, company.DbServerType == BoDataServerTypes.dst_HANADB);
                // Item and warehouse codes have their quotes doubled before string.Format places
                // them in the quoted literals, so O'Neil becomes O''Neil.
                query = string.Format(query, EscapeSqlLiteral(serialWhsReqData.ItemCode), EscapeSqlLiteral(serialWhsReqData.WhsCode), udfAliases.ToString());
            }
            else
            {
                query = CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.QueryBase.GetQuery(Query.GetAvailableSerial, company.DbServerType == BoDataServerTypes.dst_HANADB);
                query = string.Format(query, EscapeSqlLiteral(serialWhsReqData.ItemCode), EscapeSqlLiteral(serialWhsReqData.WhsCode), udfAliases.ToString());
            }
            var queryManager = new QueryManager();
            queryManager.CommandText = query;

            var outList = new List<GeneratedSerialData>();
            using (var recordset = queryManager.Execute(company.Token))
            {
                // The loop counts to RecordCount and calls MoveNext at the end of each pass.
                // Without MoveNext, the first row would be read every time.
                for (int i = 0; i < recordset.RecordCount; i++)
                {
                    var data = new GeneratedSerialData();
                    data.ManufacturingSerialNumber = recordset.Fields.Item("ManSerial").Value;
                    data.LotNumber = recordset.Fields.Item("LotNumber").Value;
                    data.SerialNumber = recordset.Fields.Item("IntSerial").Value;
                    data.SysNumber = recordset.Fields.Item("SysNum").Value;
                    data.ExpDate = recordset.Fields.Item("ExpDate").Value;
                    data.RevisionCode = recordset.Fields.Item("Revision").Value;
                    data.RevisionName = recordset.Fields.Item("RevisionDesc").Value;
                    data.ExpDate = recordset.Fields.Item("ExpDate").Value;
                    data.BinAbs = recordset.Fields.Item("BinAbs").Value;
                    data.BinCode = recordset.Fields.Item("BinCode").Value;

                    // A BinLocation below 1 applies no bin filter. Otherwise a row is kept only if
                    // its BinAbs equals BinLocation. Example: 0 keeps every row, and 15 keeps only
                    // rows with BinAbs 15.
                    if(serialWhsReqData.BinLocation < 1 || (serialWhsReqData.BinLocation > 0 && data.BinAbs == serialWhsReqData.BinLocation))
                        outList.Add(data);
                    recordset.MoveNext();
                }
            }

            return outList;
        }

        /// <summary>
        /// Doubles each single quote so that the value can sit inside a quoted SQL literal. Null
        /// stays null, and string.Format renders null as nothing.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Saves the employee's label printer under the requester PDC. The return is "Ok" on
        /// success or the exception's message on failure, so callers have to compare the text.
        /// </summary>
        public string SetLabelSettings(LabelSettings _labelSettings, IProcessForceCompany company)
        {
            try
            {
                var configurationLabelSettings = new ConfigurationLabelSettings(company.Token, true);
                configurationLabelSettings.Requester = "PDC";
                configurationLabelSettings.Printer = _labelSettings.Printer;
                configurationLabelSettings.EmplID = _labelSettings.EmplID;

                ConfigurationLabelManager.AddSetting(company.Token, configurationLabelSettings);

            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return "Ok";
        }

        /// <summary>
        /// The tuple holds the pick receipt DocEntry, the picked line's U_LineNum and the required
        /// line's U_LineNum. The method deletes the picked line and its bin allocations, and lowers
        /// the required line's picked quantity by the removed amount, never below zero. It returns
        /// the input tuple unchanged.
        /// </summary>
        public Tuple<int,int,int> RemoveLinesFromPickReceipt(Tuple<int, int, int> tuple, IProcessForceCompany company)
        {
            int docEntry = tuple.Item1;
            int lineNum = tuple.Item2;
            int reqLineNum = tuple.Item3;

            double qty = 0;
            IPickReceipt pickReceipt = company.CreatePFObject(CylaLia.ProcessForce.API.Core.ObjectTypes.PickReceipt);

            pickReceipt.GetByKey(docEntry.ToString());

            int mainLineNum = -1;
            // Only the first picked row with a matching U_LineNum counts. Its position is saved so
            // that it can be deleted after the bin allocations, and its quantity is saved for the
            // required line. If no row matches, qty stays 0.
            for(int i = 0; i < pickReceipt.PickedItems.Count; i++)
            {
                pickReceipt.PickedItems.SetCurrentLine(i);

                if(pickReceipt.PickedItems.U_LineNum == lineNum)
                {
                    qty = pickReceipt.PickedItems.U_Quantity;
                    mainLineNum = i;
                    break;
                }
            }

            // Every bin allocation of the picked line is deleted, backwards so a deletion never
            // shifts a row still to be checked.
            for(int i = pickReceipt.BinAllocations.Count - 1; i >= 0; i--)
            {
                pickReceipt.BinAllocations.SetCurrentLine(i);
                // Allocations match on U_SnAndBnLine against the picked line's U_LineNum, not
                // against its row position.
                if (pickReceipt.BinAllocations.U_SnAndBnLine == lineNum)
                {
                    pickReceipt.BinAllocations.DelRowAtPos(i);
                }
            }

            // mainLineNum stays at -1 when no picked row matched, and then no picked row is
            // deleted.
            if (mainLineNum >= 0)
            {
                pickReceipt.PickedItems.DelRowAtPos(mainLineNum);
            }

            var reqLine = pickReceipt.RequiredItems.FirstOrDefault(p => p.U_LineNum == reqLineNum);

            if(reqLine != null)
            {
                // Example: a required line with 8 picked loses a picked line of 5, leaving 3. If
                // the picked line was 10, the required line's picked quantity becomes 0 instead of
                // -2.
                if(reqLine.U_PickedQty > qty)
                {
                    reqLine.U_PickedQty -= qty;
                }
                else
                {
                    reqLine.U_PickedQty = 0;
                }
            }

            // A nonzero Update result becomes an exception that carries ErrorDescription, with
            // null turned into empty text. The catch wraps it, and anything else Update throws,
            // into a single message and keeps the original as the inner exception.
            try
            {
                if (pickReceipt.Update() != 0)
                {
                    throw new Exception(pickReceipt.ErrorDescription ?? "");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Cannot Update Pick Receipt: \n" + ex.Message, ex);
            }

            return tuple;
        }

        /// <summary>
        /// Stores tuple.Item2 in the U_PDC_FilterSettingsXML field of the employee keyed by
        /// tuple.Item1, then returns an empty string.
        /// </summary>
        public string SetManagementBoardFilter(Tuple<int,string> tuple, IProcessForceCompany company)
        {
            SAPbobsCOM.EmployeesInfo employee = company.CreateSapObject(BoObjectTypes.oEmployeesInfo) as SAPbobsCOM.EmployeesInfo;
            employee.GetByKey(tuple.Item1);
            employee.UserFields.Fields.Item("U_PDC_FilterSettingsXML").Value = tuple.Item2;
            employee.Update();
            return "";
        }
    }
}
