/*
 * Maps an ObjectTypes or ActionType value to a newly built object that carries the caller's token.
 * CreateDocument switches on the object type and hands off to a private helper. Each helper
 * creates the matching class, stamps the token on it and returns what UDOConverter<T>.Convert
 * makes of it. CreateAction builds action objects the same way. For CreateAdjustment it also
 * attaches converted manufacturing and maintenance order documents and fills empty dates, memos
 * and series numbers, first from AdjustDocumentDetails and then from the company connection or
 * database. Types with no matching case give null, and results are typed dynamic, so callers bind
 * their members at run time.
 */
#region Using Directives

using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Actions.CreateAdjustment;
using CylaLia.ProcessForce.API.Actions.CreateGoodsIssueFromPickOrderBasedOnMaintenanceIssue;
using CylaLia.ProcessForce.API.Actions.CreateGoodsIssueFromPickOrderBasedOnProductionIssue;
using CylaLia.ProcessForce.API.Actions.CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt;
using CylaLia.ProcessForce.API.Actions.CreatePickOrderForMaintenanceIssue;
using CylaLia.ProcessForce.API.Actions.CreatePickOrderForProductionIssue;
using CylaLia.ProcessForce.API.Actions.CreatePickReceiptForProductionReceipt;
using CylaLia.ProcessForce.API.Actions.CreateSubContractingProcurmentDocuments;
using CylaLia.ProcessForce.API.Core.Converter;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents._Item_Details_.ItemDetails.RevisionsHelper;
using CylaLia.ProcessForce.API.Documents._Other_.ActionFacts;
using CylaLia.ProcessForce.API.Documents._Production_Planing_._Manufacturing_Order_.WeightProcess;
using CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails;
using CylaLia.ProcessForce.API.Documents.BatchTemplate;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;
using CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate;
using CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar;
using CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar;
using CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar.StandardHours;
using CylaLia.ProcessForce.API.Documents.CapacityCalendar;
using CylaLia.ProcessForce.API.Documents.CommonMasterData.Category;
using CylaLia.ProcessForce.API.Documents.CommonMasterData.Class;
using CylaLia.ProcessForce.API.Documents.Costing.CostedBillOfMaterials;
using CylaLia.ProcessForce.API.Documents.Costing.CostsComparison;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using CylaLia.ProcessForce.API.Documents.Costing.OverheadTypes;
using CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting;
using CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting;
using CylaLia.ProcessForce.API.Documents.CostingConfiguration;
using CylaLia.ProcessForce.API.Documents.DownTime;
using CylaLia.ProcessForce.API.Documents.DraftDocumentAuthorization;
using CylaLia.ProcessForce.API.Documents.ExpiryDateEvalTemplate;
using CylaLia.ProcessForce.API.Documents.HelpConfig;
using CylaLia.ProcessForce.API.Documents.Inventory.Substitute;
using CylaLia.ProcessForce.API.Documents.InventoryRegister;
using CylaLia.ProcessForce.API.Documents.InputOutputCheckList;
using CylaLia.ProcessForce.API.Documents.ItemClassification;
using CylaLia.ProcessForce.API.Documents.ItemClassificationGroup;
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors;
using CylaLia.ProcessForce.API.Documents.ItemGroup;
using CylaLia.ProcessForce.API.Documents.ItemGroupGroup;
using CylaLia.ProcessForce.API.Documents.ItemPhrase;
using CylaLia.ProcessForce.API.Documents.ItemPhraseGroup;
using CylaLia.ProcessForce.API.Documents.ItemProperty;
using CylaLia.ProcessForce.API.Documents.ItemPropertyCheckList;
using CylaLia.ProcessForce.API.Documents.ItemPropertyGroup;
using CylaLia.ProcessForce.API.Documents.ItemText;
using CylaLia.ProcessForce.API.Documents.ItemTextGroup;
using CylaLia.ProcessForce.API.Documents.LabourGroup;
using CylaLia.ProcessForce.API.Documents.LicencePlate;
using CylaLia.ProcessForce.API.Documents.LicencePlateGroup;
using CylaLia.ProcessForce.API.Documents.MRP.BPLeadTime;
using CylaLia.ProcessForce.API.Documents.MRP.Forecast;
using CylaLia.ProcessForce.API.Documents.MRP.MRPLink;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard;
using CylaLia.ProcessForce.API.Documents.ManufacturingRelations;
using CylaLia.ProcessForce.API.Documents.MRPOrderRecomendations;
using CylaLia.ProcessForce.API.Documents.Operation;
using CylaLia.ProcessForce.API.Documents.OperationCheckList;
using CylaLia.ProcessForce.API.Documents.OperationInOutProperty;
using CylaLia.ProcessForce.API.Documents.OperationProperty;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment;
using CylaLia.ProcessForce.API.Documents.OrderRecommendation;
using CylaLia.ProcessForce.API.Documents.OrderlessProductionDocument;
using CylaLia.ProcessForce.API.Documents.OrderlessProductionTemplate;
using CylaLia.ProcessForce.API.Documents.PDCLog;
using CylaLia.ProcessForce.API.Documents.PDCSettings;
using CylaLia.ProcessForce.API.Documents.PickOrder;
using CylaLia.ProcessForce.API.Documents.PickReceipt;
using CylaLia.ProcessForce.API.Documents.PlanningNormalization;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.ClosingCode;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Aspect;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Condition;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Finding;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.MESInspectionPoint;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Method;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.PointType;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.InspectionReading;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Priority;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Qualification;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade;
using CylaLia.ProcessForce.API.Documents.PrinterMasterData;
using CylaLia.ProcessForce.API.Documents.PrintLabelDefinition;
using CylaLia.ProcessForce.API.Documents.QualityControl.AcceptanceQualityLimit;
using CylaLia.ProcessForce.API.Documents.QualityControl.Complaint;
using CylaLia.ProcessForce.API.Documents.QualityControl.ComplaintGroup;
using CylaLia.ProcessForce.API.Documents.QualityControl.ComplaintReason;
using CylaLia.ProcessForce.API.Documents.QualityControl.CounterScheme;
using CylaLia.ProcessForce.API.Documents.QualityControl.Defect;
using CylaLia.ProcessForce.API.Documents.QualityControl.DefectGroup;
using CylaLia.ProcessForce.API.Documents.QualityControl.InspectionLevel;
using CylaLia.ProcessForce.API.Documents.QualityControl.Inspector;
using CylaLia.ProcessForce.API.Documents.QualityControl.InspectorGroup;
using CylaLia.ProcessForce.API.Documents.QualityControl.InspectorNcmr;
using CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction;
using CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTestPool;
using CylaLia.ProcessForce.API.Documents.QualityControl.QualityPlan;
using CylaLia.ProcessForce.API.Documents.QualityControl.Qualification;
using CylaLia.ProcessForce.API.Documents.QualityControl.Reason;
using CylaLia.ProcessForce.API.Documents.QualityControl.ReasonGroup;
using CylaLia.ProcessForce.API.Documents.QualityControl.ReasonNcmr;
using CylaLia.ProcessForce.API.Documents.QualityControl.SamplingTable;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProperty;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestPropertyGroup;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolGroup;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate;
using CylaLia.ProcessForce.API.Documents.Resource;
using CylaLia.ProcessForce.API.Documents.ResourceCheckList;
using CylaLia.ProcessForce.API.Documents.ResourceGroup;
using CylaLia.ProcessForce.API.Documents.ResourceProperty;
using CylaLia.ProcessForce.API.Documents.Routing;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.API.Documents.SeriesConfiguration;
using CylaLia.ProcessForce.API.Documents.SerialTemplate;
using CylaLia.ProcessForce.API.Documents.SimpleProductionPlanning;
using CylaLia.ProcessForce.API.Documents.Team;
using CylaLia.ProcessForce.API.Documents.Production_Planing.Manufacturing_Order.TimeQuantityRegistration;
using CylaLia.ProcessForce.API.Documents.Shift;
using CylaLia.ProcessForce.API.Documents.TimeTempRegEntry;
using CylaLia.ProcessForce.API.Documents.Wordbook;
using CylaLia.ProcessForce.API.Documents.WorkRegistration;
using CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspection;
using CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspectionGroup;
using CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspectionReasons;
using CylaLia.ProcessForce.API.Documents.Other.SupplierScoreCard;
using PostSharp.Patterns.Diagnostics;
using System;
using Aspect = CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Aspect.Aspect;
using Condition = CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Condition.Condition;
using Qualification = CylaLia.ProcessForce.API.Documents.QualityControl.Qualification.Qualification;
using Class = CylaLia.ProcessForce.API.Documents.CommonMasterData.Class.Class;

#endregion Using Directives

namespace CylaLia.ProcessForce.API.Core.Factory
{
    /// <summary>
    /// The class holds no fields and every member is static, so no instance is needed. The only
    /// state reaching across calls is whatever AdjustDocumentDetails and ConnectionHolder keep. The
    /// PostSharp Log aspect is applied at class level.
    /// </summary>
    [Log(AttributeExclude = false)]
    public class UdoFactoryClass
    {
        /// <summary>
        /// Generic form of the three steps every private helper below repeats: create T, stamp the
        /// token, return the converter's output. The new() constraint is what allows new T(), and
        /// UDOBean is required as the base type. The token defaults to "" when the caller omits it.
        /// </summary>
        internal static T GetUDO<T>(string token = "") where T : UDOBean, new()
        {
            var udo = new T();
            // The token is set before conversion, so the converter receives an instance that
            // already carries it.
            udo.Token = token;
            // Callers must use the returned value rather than the udo they could have built
            // themselves, because Convert's output is what this method hands back.
            var calculated = new UDOConverter<T>().Convert(udo);

            return calculated;
        }

        /// <summary>
        /// Returns an action object for the given ActionType with the token already set. Any
        /// ActionType without a case here falls out of the switch and yields null, so callers must
        /// null-check before using the dynamic result.
        /// </summary>
        public static dynamic CreateAction(string token, ActionType type)
        {
            // Every branch except CreateAdjustment just sets Token through an object initializer
            // and returns at once.
            switch (type)
            {
                // A production issue pick order action; only the token is filled in.
                case ActionType.CreatePickOrderForProductionIssue:
                    return new CreatePickOrderForProductionIssue()
                    {
                        Token = token
                    };

                // Goods issue from a pick order for production issue; no further setup beyond the
                // token.
                case ActionType.CreateGoodsIssueFromPickOrderBasedOnProductionIssue:
                    return new CreateGoodsIssueFromPickOrderBasedOnProductionIssue()
                    {
                        Token = token
                    };

                // Pick receipt for production receipt; returned with only Token set.
                case ActionType.CreatePickReceiptForProductionReceipt:
                    return new CreatePickReceiptForProductionReceipt()
                    {
                        Token = token
                    };

                // Goods receipt from a pick receipt for production receipt; token only.
                case ActionType.CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt:
                    return new CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt()
                    {
                        Token = token
                    };

                // The only branch that does more than set the token. It keeps a local so it can
                // attach documents and defaults before returning.
                case ActionType.CreateAdjustment:
                    var adjustment = new CreateAdjustment()
                    {
                        Token = token
                    };
                    // Both attached documents come from CreateDocument with the same token, so
                    // they share the adjustment's context. The value is dynamic, so the property
                    // assignment is bound at run time, and a type mismatch would surface as a
                    // runtime exception, not a compile error.
                    adjustment.ManufacturingOrder = (dynamic)CreateDocument(token, ObjectTypes.ManufacturingOrder);
                    // If CreateDocument ever returned null for MaintenanceOrder, this property
                    // would simply be null. The shown mapping routes it to
                    // GetMaintenanceOrderObject.
                    adjustment.MaintenanceOrder = (dynamic)CreateDocument(token, ObjectTypes.MaintenanceOrder);
                    // Defaults are filled after construction and document attachment. Only fields
                    // still at their empty value are replaced, so values set by the
                    // CreateAdjustment constructor survive.
                    SetDefaultValuesIfAreEmpty(adjustment, token);
                    return adjustment;

                // Subcontracting procurement documents action; token only.
                case ActionType.CreateSubContractingProcurmentDocuments:
                    return new CreateSubContractingProcurmentDocuments()
                    {
                        Token = token
                    };

                // Pick order for maintenance issue; token only.
                case ActionType.CreatePickOrderForMaintenanceIssue:
                    return new CreatePickOrderForMaintenanceIssue()
                    {
                        Token = token
                    };

                // Goods issue from pick order for maintenance issue; token only.
                case ActionType.CreateGoodsIssueFromPickOrderBasedOnMaintenanceIssue:
                    return new CreateGoodsIssueFromPickOrderBasedOnMaintenanceIssue()
                    {
                        Token = token
                    };
            }

            // Reached for every ActionType not listed above.
            return null;
        }

        /// <summary>
        /// Gives each field a two-level fallback. The adjustment's own value is kept if set.
        /// Otherwise the value held in AdjustDocumentDetails is used if set. Otherwise a computed
        /// default is used: the company date, a fixed memo text, or a series looked up in the
        /// database. Empty means DateTime.MinValue for dates, null or "" for memos, and zero or
        /// less for series numbers.
        /// </summary>
        private static void SetDefaultValuesIfAreEmpty(CreateAdjustment adjustment, string token)
        {
            // default(DateTime) equals DateTime.MinValue, so a date the constructor never assigned
            // counts as empty here.
            if (adjustment.documentsDate == DateTime.MinValue)
            {
                // Example: if both the adjustment and AdjustDocumentDetails still hold MinValue,
                // the company date for this token from ConnectionHolder is used. If
                // AdjustDocumentDetails holds a date, that date is copied.
                if (AdjustDocumentDetails.documentsDate == DateTime.MinValue)
                    adjustment.documentsDate = ConnectionHolder.GetCompanyDateTime(token);
                else
                    adjustment.documentsDate = AdjustDocumentDetails.documentsDate;
            }

            // TaxDate is resolved independently of documentsDate. One can come from
            // AdjustDocumentDetails while the other falls back to the company date.
            if (adjustment.TaxDate == DateTime.MinValue)
            {
                // Another ConnectionHolder.GetCompanyDateTime call is made here when needed; it
                // does not reuse the value fetched for documentsDate.
                if (AdjustDocumentDetails.TaxDate == DateTime.MinValue)
                    adjustment.TaxDate = ConnectionHolder.GetCompanyDateTime(token);
                else
                    adjustment.TaxDate = AdjustDocumentDetails.TaxDate;
            }
            // Only null and "" count as empty. A whitespace-only memo such as " " is kept as it
            // is.
            if (adjustment.DocMemo == null || string.IsNullOrEmpty(adjustment.DocMemo))
            {
                // When neither the adjustment nor AdjustDocumentDetails holds text, the literal
                // "Adjustment for Manufacturing Order" becomes the document memo.
                if (AdjustDocumentDetails.DocMemo == null || string.IsNullOrEmpty(AdjustDocumentDetails.DocMemo))
                    adjustment.DocMemo = "Adjustment for Manufacturing Order";
                else
                    adjustment.DocMemo = AdjustDocumentDetails.DocMemo;
            }
            // The journal memo follows the same rule as the document memo but is checked
            // separately, so one may be defaulted while the other is kept.
            if (adjustment.JrnlMemo == null || string.IsNullOrEmpty(adjustment.JrnlMemo))
            {
                // The fallback literal is the same text used for DocMemo.
                if (AdjustDocumentDetails.JrnlMemo == null || string.IsNullOrEmpty(AdjustDocumentDetails.JrnlMemo))
                    adjustment.JrnlMemo = "Adjustment for Manufacturing Order";
                else
                    adjustment.JrnlMemo = AdjustDocumentDetails.JrnlMemo;
            }

            // Any value of zero or below counts as unset. This includes -1, which SetDefaultSeries
            // returns when it finds nothing, so a failed lookup leaves the field still looking
            // unset.
            if (adjustment.seriesForIssueForProduction <= 0)
            {
                // ContainsKey guards the indexer, so a missing key never throws
                // KeyNotFoundException. A key that is present is copied as is, even if its stored
                // value is zero or negative.
                if (AdjustDocumentDetails.seriesForDocuments.ContainsKey("60"))
                    adjustment.seriesForIssueForProduction = AdjustDocumentDetails.seriesForDocuments["60"];
                else
                    adjustment.seriesForIssueForProduction = SetDefaultSeries(ConnectionHolder.GetCompany(token).UserSignature, "60", token);
            }

            // Same pattern as the issue series, keyed by "59". The same string is passed to
            // SetDefaultSeries when the dictionary lacks it.
            if (adjustment.seriesForReceiptFromProduction <= 0)
            {
                // The else branch fetches the company from ConnectionHolder again. Up to three
                // such lookups can happen in one call when none of the keys is stored.
                if (AdjustDocumentDetails.seriesForDocuments.ContainsKey("59"))
                    adjustment.seriesForReceiptFromProduction = AdjustDocumentDetails.seriesForDocuments["59"];
                else
                    adjustment.seriesForReceiptFromProduction = SetDefaultSeries(ConnectionHolder.GetCompany(token).UserSignature, "59", token);
            }

            // Journal entry series, keyed by "30", resolved after the two production series. Each
            // of the three is independent of the others.
            if (adjustment.seriesForJournalEntries <= 0)
            {
                // Example: seriesForDocuments holds "60" and "59" but not "30". The first two are
                // copied from the dictionary, and only this one queries the database.
                if (AdjustDocumentDetails.seriesForDocuments.ContainsKey("30"))
                    adjustment.seriesForJournalEntries = AdjustDocumentDetails.seriesForDocuments["30"];
                else
                    adjustment.seriesForJournalEntries = SetDefaultSeries(ConnectionHolder.GetCompany(token).UserSignature, "30", token);
            }
        }

        /// <summary>
        /// Returns the numbering series for a user and an object code. It first looks for a
        /// per-user row in NNM2, then for the object code's DfltSeries in ONNM, and returns -1 when
        /// neither yields a row. Any exception is swallowed, and the method returns serie as it
        /// stood when the exception occurred.
        /// </summary>
        private static int SetDefaultSeries(int userSignature, string objectType, string token)
        {
            // -1 lies in the zero-or-below range that SetDefaultValuesIfAreEmpty treats as unset.
            int serie = -1;
            // Everything from query building to value conversion sits inside this try, so
            // connection, query and conversion errors all end in the returned value rather than
            // propagating.
            try
            {
                // A QueryManager describes a simple single-table query through its table name,
                // result fields and where fields.
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "NNM2";
                // Only the Series column is requested, and it is read back by that same name
                // below.
                queryManager.SetSimpleResultFields(new[]
                {
                   "Series"
                });
                // Two filter columns are set. The parameter values passed next follow the same
                // order: the user signature first, then the object code.
                queryManager.SetSimpleWhereFields(new[]
                {
                    "UserSign",
                    "ObjectCode"
                });
                // The user signature is converted to a string so both parameters go in one string
                // array. The using block disposes the recordset once both lookup paths finish.
                using (var recordset = queryManager.ExecuteSimpleParameters(token, new[]
                {userSignature.ToString(),objectType}))
                {
                    // Only one Series value is read even when several rows match.
                    if (recordset.RecordCount > 0)
                    {
                        // Convert.ToInt32 on the field value: a value that cannot be converted
                        // throws, is caught below, and leaves serie at -1.
                        serie =Convert.ToInt32(recordset.Fields.Item("Series").Value);
                    }
                    else
                    {
                        // A fresh QueryManager is built for the fallback query, filtered by
                        // ObjectCode alone so the user is ignored.
                        queryManager = new QueryManager();
                        // ONNM is consulted only when NNM2 had no row for this user and object
                        // code.
                        queryManager.SimpleTableName = "ONNM";
                        queryManager.SetSimpleResultFields(new[]
                        {
                            "DfltSeries"
                        });
                        // A single where field matches the single parameter passed below.
                        queryManager.SetSimpleWhereFields(new[]
                        {
                            "ObjectCode"
                        });
                        // This query runs nested inside the outer using, so the first recordset is
                        // still open while it executes.
                        using (var recordset1 = queryManager.ExecuteSimpleParameters(token, new[]
                         {objectType}))
                        {
                            // With no ONNM row either, serie keeps -1. Example: user 5 and object
                            // code "60" give the NNM2 Series value if a row exists, else the ONNM
                            // DfltSeries, else -1.
                            if (recordset1.RecordCount>0) serie =Convert.ToInt32(recordset1.Fields.Item("DfltSeries").Value);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // Callers receive a positive series only when one of the two queries returned a row
            // with a convertible value.
            return serie;
        }

        /// <summary>
        /// The central dispatcher for document objects, also used by CreateAction's adjustment
        /// branch. Each case delegates to one helper, except two that convert inline. The helpers
        /// return object, and that result passes back out as dynamic.
        /// </summary>
        public static dynamic CreateDocument(string token, ObjectTypes type)
        {
            // No default label: unmatched ObjectTypes values drop through to the null return after
            // the switch.
            switch (type)
            {
                // First case; AdditionalBatchDetailsObject follows the same create, stamp and
                // convert steps as the other helpers.
                case ObjectTypes.AdditionalBatchDetails:
                    return AdditionalBatchDetailsObject(token);

                case ObjectTypes.SerialTemplate:
                    return ReturnSerialTemplateObject(token);

                case ObjectTypes.BatchTemplate:
                    return ReturnBatchTemplateObject(token);

                // ReturnCrystalmanagerObject builds nothing, so this case yields null just as an
                // unmatched type does.
                case ObjectTypes.CrystalManager:
                    return ReturnCrystalmanagerObject(token);

                case ObjectTypes.ResourceGroup:
                    return ReturnResourceGroupObject(token);

                case ObjectTypes.InOutProperty:
                    return ReturnInOutProperty(token);

                case ObjectTypes.Resource:
                    return ReturnResourceObject(token);

                case ObjectTypes.ManufacturingOrderSeriesConfiguration:
                    return GetManufacturingOrderSeriesConfiguration(token);

                case ObjectTypes.ManufacturingRelations:
                    return GetManufacturingRelations(token);

                case ObjectTypes.Routing:
                    return ReturnRoutingObject(token);

                case ObjectTypes.Operation:
                    return ReturnOperationObject(token);

                // The same path CreateAction uses to fill CreateAdjustment.ManufacturingOrder.
                case ObjectTypes.ManufacturingOrder:
                    return ReturnManufacturingOrder(token);

                case ObjectTypes.Forecast:
                    return GetForecastObject(token);

                case ObjectTypes.Scenario:
                    return GetScenarioObject(token);

                case ObjectTypes.BillOfMaterial:
                    return ReturnBillOfMaterial(token);

                case ObjectTypes.ItemDetails:
                    return ReturnItemDetail(token);

                case ObjectTypes.ItemCosting:
                    return GetItemCosting(token);

                case ObjectTypes.OverheadTypes:
                    return ReturnOverheadTypes(token);

                // Converted inline with the fully qualified ReasonCode type instead of a helper.
                // The token is set in the object initializer before Convert.
                case ObjectTypes.ReasonCodes:
                    return new UDOConverter<Documents.ReasonCode.ReasonCode>().Convert(new Documents.ReasonCode.ReasonCode { Token = token });

                // TempTables is also converted inline, with the same fully qualified pattern as
                // ReasonCodes.
                case ObjectTypes.TempTables:
                    return new UDOConverter<Documents.Other.TempTablesManager.TempTables>().Convert(new Documents.Other.TempTablesManager.TempTables { Token = token });

                case ObjectTypes.CostsComparison:
                    return GetCostsComparison(token);

                case ObjectTypes.ResourceCosting:
                    return GetResourceCosting(token);

                case ObjectTypes.OrderRecommendation:
                    return GetOrderRecommendation(token);

                case ObjectTypes.NcmrTransaction:
                    return GetNcmrTransaction(token);

                // Two labels share one branch, so QualityControlTest and QualityControlTest2 both
                // produce a QualityControlTest2 object.
                case ObjectTypes.QualityControlTest:
                case ObjectTypes.QualityControlTest2:
                    return GetQualityControlTest2(token);

                case ObjectTypes.QualityControlTestPool:
                    return GetQualityControlTestPool(token);

                case ObjectTypes.EmployeeCalendar:
                    return GetEmployeeCalendar(token);

                case ObjectTypes.Complaint:
                    return GetComplaint(token);

                case ObjectTypes.ComplaintGroup:
                    return GetComplaintGroup(token);

                case ObjectTypes.ComplaintReason:
                    return GetComplaintReason(token);

                case ObjectTypes.VehicleInspection:
                    return GetVehicleInspection(token);

                case ObjectTypes.VehicleInspectionGroup:
                    return GetVehicleInspectionGroup(token);

                case ObjectTypes.VehicleInspectionReasons:
                    return GetVehicleInspectionReasons(token);

                case ObjectTypes.ResourceProperty:
                    return ReturnResourceProperty(token);

                case ObjectTypes.OperationProperty:
                    return ReturnOperationProperty(token);

                case ObjectTypes.LicensePlate:
                    return ReturnLicensePlate(token);

                case ObjectTypes.Team:
                    return ReturnTeamObject(token);

                case ObjectTypes.WorkRegistration:
                    return GetWorkRegistration(token);

                case ObjectTypes.LicensePlateGroup:
                    return ReturnLicensePlateGroup(token);

                case ObjectTypes.Shift:
                    return ReturnShiftObject(token);

                case ObjectTypes.Wordbook:
                    return ReturnWordbookObject(token);

                // CostingCostCategory and CostCategory map to two different classes, from the
                // Costing.CostCategory and Documents.CostCategory namespaces.
                case ObjectTypes.CostingCostCategory:
                    return GetCostingCostCategory(token);

                case ObjectTypes.CostedBillOfMaterials:
                    return GetCostedBillOfMaterials(token);

                case ObjectTypes.TestProperty:
                    return TestPropertyObject(token);

                case ObjectTypes.EffectiveMeterType:
                    return GetEffectiveMeterType(token);

                // PMQualification builds the class named PMQualification. The QCQualification case
                // further down builds the aliased quality-control Qualification.
                case ObjectTypes.PMQualification:
                    return GetPMQualification(token);

                case ObjectTypes.ClosingCode:
                    return GetClosingCode(token);

                case ObjectTypes.Priority:
                    return GetPriority(token);

                case ObjectTypes.TemplateCheckpoint:
                    return GetTemplateCheckpointObject(token);

                case ObjectTypes.TestPropertyGroup:
                    return TestPropertyGroupObject(token);

                case ObjectTypes.TestProtocol:
                    return TestProtocolObject(token);

                case ObjectTypes.TestProtocolGroup:
                    return TestProtocolGroupObject(token);

                case ObjectTypes.CapacityCalendar:
                    return ReturnCapacityCalendarObject(token);

                case ObjectTypes.SimpleProductionPlanning:
                    return ReturnSimpleProductionPlanningObject(token);

                case ObjectTypes.DraftDocumentAuthorization:
                    return ReturnDraftDocumentAuthorizationObject(token);

                case ObjectTypes.PickOrder:
                    return ReturnPickOrderObject(token);

                case ObjectTypes.ItemPropertyGroup:
                    return ItemPropertyGroupObject(token);

                case ObjectTypes.ItemProperty:
                    return ItemPropertyObject(token);

                case ObjectTypes.ItemClassificationGroup:
                    return ReturnItemClassificationGroup(token);

                case ObjectTypes.ItemClassification:
                    return ReturnItemClassification(token);

                case ObjectTypes.ItemPhrases:
                    return ReturnItemPhrases(token);

                case ObjectTypes.ItemPhrasesGroup:
                    return ReturnItemPhrasesGroup(token);

                case ObjectTypes.ItemGroup:
                    return ReturnItemGroup(token);

                case ObjectTypes.ItemGroupGroup:
                    return ReturnItemGroupGroup(token);

                case ObjectTypes.ItemText:
                    return ReturnItemText(token);

                case ObjectTypes.ItemTextGroup:
                    return ReturnItemTextGroup(token);

                case ObjectTypes.Defect:
                    return ReturnDefect(token);

                case ObjectTypes.DefectGroup:
                    return ReturnDefectGroup(token);

                case ObjectTypes.Reason:
                    return ReturnReason(token);

                case ObjectTypes.ReasonGroup:
                    return ReturnReasonGroup(token);

                case ObjectTypes.Inspector:
                    return ReturnInspector(token);

                case ObjectTypes.InspectorGroup:
                    return ReturnInspectorGroup(token);

                case ObjectTypes.InspectorNcmr:
                    return ReturnInspectorNcmr(token);

                case ObjectTypes.ReasonNcmr:
                    return ReturnReasonNcmr(token);

                case ObjectTypes.HelpConfig:
                    return ReturnHelpConfig(token);

                case ObjectTypes.TestProtocolTemplate:
                    return TestProtocolTemplateObject(token);

                case ObjectTypes.PickReceipt:
                    return ReturnPickReceipt(token);

                case ObjectTypes.PrinterMasterData:
                    return ReturnPrinterMasterData(token);

                case ObjectTypes.PrintLabelDefinition:
                    return ReturnPrintLableDefinition(token);

                // This CostCategory is the Documents.CostCategory class, not the Costing one used
                // by CostingCostCategory.
                case ObjectTypes.CostCategory:
                    return ReturnCostCategory(token);

                case ObjectTypes.CalendarTemplate:
                    return GetCalendarTemplate(token);

                case ObjectTypes.ResourceCalendar:
                    return GetResourceCalendar(token);

                case ObjectTypes.ResourceCalendarStandardHours:
                    return GetResourceCalendarStandardHours(token);

                case ObjectTypes.CostingConfiguration:
                    return ReturnCostingConfiguration(token);

                case ObjectTypes.LabourGroup:
                    return ReturnLabourGroup(token);
                case ObjectTypes.IngredientCategory:
                    return IngredientCategory(token);

                // Qualification here resolves through the using alias to the QualityControl class.
                case ObjectTypes.QCQualification:
                    return GetQCQualification(token);

                case ObjectTypes.Counter:
                    return GetCounter(token);

                case ObjectTypes.SamplingTable:
                    return GetSamplingTable(token);

                case ObjectTypes.InspectionLevel:
                    return GetInspectionLevel(token);

                case ObjectTypes.AcceptanceQualityLimit:
                    return GetAcceptanceQualityLimit(token);

                case ObjectTypes.QualityPlan:
                    return GetQualityPlan(token);
                case ObjectTypes.Allergen:
                    return Allergen(token);

                case ObjectTypes.IngredientMasterData:
                    return IngredientMasterData(token);

                case ObjectTypes.IngredientDailyValue:
                    return IngredientDailyValue(token);

                case ObjectTypes.IngredientTemplate:
                    return IngredientTemplate(token);

                case ObjectTypes.OperationTimeRecording:
                    return OperationTimeRecordings(token);

                case ObjectTypes.OperationTimeRecordingAdjustment:
                    return OperationTimeRecordingsAdj(token);

                case ObjectTypes.InventoryRegistry:
                    return InventoryRegistry(token);

                // ResourcesAccounting and the ResourceAccounting case below both end up building a
                // ResourcesAccounting object, through two different helpers.
                case ObjectTypes.ResourcesAccounting:
                    return ResourcesAccounting(token);

                case ObjectTypes.IngredientClassificationType:
                    return IngredientClassificationType(token);

                case ObjectTypes.IngredientClassification:
                    return IngredientClassification(token);

                case ObjectTypes.Nutrient:
                    return Nutrient(token);

                case ObjectTypes.ItemIngredientData:
                    return ItemIngredientData(token);

                // GetResourceAccounting builds the same ResourcesAccounting class as the
                // ResourcesAccounting case above.
                case ObjectTypes.ResourceAccounting:
                    return GetResourceAccounting(token);

                case ObjectTypes.ReworkReasonGroup:
                    return ReworkReasonGroup(token);

                case ObjectTypes.ScrapReasonGroup:
                    return ScrapReasonGroup(token);

                case ObjectTypes.DownTimeReasonGroup:
                    return DownTimeReasonGroup(token);

                // The helper called here builds a DownTimeReason.
                case ObjectTypes.DownTimeReason:
                    return DownTiemReason(token);

                case ObjectTypes.ScrapReason:
                    return ScrapReason(token);

                case ObjectTypes.ReworkReason:
                    return ReworkReasons(token);

                case ObjectTypes.DownTime:
                    return DownTime(token);

                case ObjectTypes.TimeTempRegEntry:
                    return TimeTempRegEntry(token);

                case ObjectTypes.ResourceCheckList:
                    return RscCheckList(token);

                case ObjectTypes.OperationCheckList:
                    return OprCheckList(token);

                case ObjectTypes.PreferredVendors:
                    return GetPreferredVendors(token);

                case ObjectTypes.ExpiryDateEvalTemplate:
                    return GetExpiryDateEvalTemplate(token);

                case ObjectTypes.Substitute:
                    return GetSubstitute(token);

                case ObjectTypes.OrderlessProductionTemplate:
                    // ObjectTypes.OrderlessProductionTemplate maps to the template helper;
                    // OrderlessProduction maps to the document helper below.
                    return GetOrderlessProdcutionTemplate(token);

                case ObjectTypes.OrderlessProduction:
                    return GetOrderlessProdcutionDocument(token);

                case ObjectTypes.ItemPropertyCheckList:
                    return GetItemPropertyCheckList(token);

                case ObjectTypes.SupplierScoreCard:
                    return GetSupplierScoreCard(token);

                case ObjectTypes.PlanningNormalization:
                    return GetPlanningNormalizationObject(token);

                case ObjectTypes.Class:
                    return GetClassObject(token);

                case ObjectTypes.Category:
                    return GetCategoryObject(token);

				case ObjectTypes.TimeQuantityRegistration:
					return GetTimeQuantityRegistration(token);

				case ObjectTypes.PDCSettings:
					return GetPDCSettings(token);

				case ObjectTypes.PDCLog:
					return GetPDCLog(token);

                case ObjectTypes.WeightDocument:
					return GetWeightDocument(token);

                case ObjectTypes.WeightLog:
					return GetWeightLog(token);

                case ObjectTypes.InputOutputCheckList:
					return GetInputOutputCheckList(token);

				case ObjectTypes.ActionFact:
					return GetActionFact(token);
				case ObjectTypes.MRPOrderRecomendation:
					return GenerateMRPOrderRecomendation(token);
                case ObjectTypes.BulkChangeScenario:
					return GetBulkChangeScenario(token);
				case ObjectTypes.MRPLink:
					return GetMRPLink(token);
				case ObjectTypes.ManufacturingOrderWizard:
					return GetManuacturingOrderWizard(token);
				case ObjectTypes.ItemRevisions:
					return GetItemRevisions(token);
				case ObjectTypes.InspectionAspect:
					return GetInspectionAspectObject(token);
                case ObjectTypes.InspectionPointType:
					return GetInspectionPointTypeObject(token);
                case ObjectTypes.InspectionFinding:
					return GetInspectionFindingObject(token);
                case ObjectTypes.InspectionMethod:
					return GetInspectionMethodObject(token);
				case ObjectTypes.InspectionCondition:
					return GetInspectionConditionObject(token);
                case ObjectTypes.MESInspectionPoint:
					return GetMESInspectionPointObject(token);
                case ObjectTypes.MaintainableItem:
					return GetMaintainableItemObject(token);
                case ObjectTypes.Task:
					return GetTaskObject(token);
                case ObjectTypes.PMSchedule:
					return GetPMScheduleObject(token);
                // The same path CreateAction uses to fill CreateAdjustment.MaintenanceOrder.
                case ObjectTypes.MaintenanceOrder:
					return GetMaintenanceOrderObject(token);
                case ObjectTypes.MaintenanceOrderTemplate:
					return GetMaintenanceOrderTemplateObject(token);
                case ObjectTypes.Trade:
					return GetTradeObject(token);
                case ObjectTypes.MaterialList:
					return GetMaterialListObject(token);
				case ObjectTypes.MeterReading:
					return GetMeterReadingObject(token);
                case ObjectTypes.InspectionReading:
					return GetInspectionReadingObject(token);
                case ObjectTypes.BPLeadTime:
					return GetBPLeadTimeObject(token);
			}

            // Reached for any ObjectTypes value without a case above.
            return null;
        }

		/// <summary>
		/// Serves ObjectTypes.MRPLink. Like every helper below, it returns the converter's result
		/// typed as object, which CreateDocument passes on as dynamic.
		/// </summary>
		private static object GetMRPLink(string token)
		{
			// The instance is created with its parameterless constructor, so any defaults come
			// from that constructor.
			MRPLink udo = new MRPLink();
			// The token is stamped before conversion, so the converter sees it on the object it
			// receives.
			udo.Token = token;
			var converter = new UDOConverter<MRPLink>();
			// The converted object, not udo, is what the caller gets.
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ManufacturingOrderWizard and returns a converted
		/// ManufacturingOrderWizard.
		/// </summary>
		private static object GetManuacturingOrderWizard(string token)
		{
			ManufacturingOrderWizard udo = new ManufacturingOrderWizard();
			udo.Token = token;
			var converter = new UDOConverter<ManufacturingOrderWizard>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ItemRevisions with a converted ItemRevisions object.
		/// </summary>
		private static object GetItemRevisions(string token)
		{
			ItemRevisions udo = new ItemRevisions();
			udo.Token = token;
			var converter = new UDOConverter<ItemRevisions>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.BPLeadTime; creates a BPLeadTime with the caller's token.
		/// </summary>
		private static object GetBPLeadTimeObject(string token)
		{
			BPLeadTime udo = new BPLeadTime();
			udo.Token = token;
			var converter = new UDOConverter<BPLeadTime>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.MRPOrderRecomendation maps to the class MRPOrderRecomendations, which is
		/// plural.
		/// </summary>
		private static object GenerateMRPOrderRecomendation(string token)
		{
			MRPOrderRecomendations udo = new MRPOrderRecomendations();
			udo.Token = token;
			var converter = new UDOConverter<MRPOrderRecomendations>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.BulkChangeScenario; converter output is returned unchanged.
		/// </summary>
		private static object GetBulkChangeScenario(string token)
		{
			BulkChangeScenario udo = new BulkChangeScenario();
			udo.Token = token;
			var converter = new UDOConverter<BulkChangeScenario>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.PlanningNormalization with a converted PlanningNormalization.
		/// </summary>
		private static object GetPlanningNormalizationObject(string token)
		{
			PlanningNormalization udo = new PlanningNormalization();
			udo.Token = token;
			var converter = new UDOConverter<PlanningNormalization>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Aspect resolves through the using alias at the top to the plant maintenance inspection
		/// class. Serves ObjectTypes.InspectionAspect.
		/// </summary>
		private static object GetInspectionAspectObject(string token)
		{
			Aspect udo = new Aspect();
			udo.Token = token;
			var converter = new UDOConverter<Aspect>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Condition likewise resolves through its alias to the inspection Condition class. Serves
		/// ObjectTypes.InspectionCondition.
		/// </summary>
		private static object GetInspectionConditionObject(string token)
		{
			Condition udo = new Condition();
			udo.Token = token;
			var converter = new UDOConverter<Condition>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.MESInspectionPoint.
		/// </summary>
		private static object GetMESInspectionPointObject(string token)
		{
			MESInspectionPoint udo = new MESInspectionPoint();
			udo.Token = token;
			var converter = new UDOConverter<MESInspectionPoint>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.InspectionMethod maps to the class named Method.
		/// </summary>
		private static object GetInspectionMethodObject(string token)
		{
			Method udo = new Method();
			udo.Token = token;
			var converter = new UDOConverter<Method>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.InspectionFinding maps to the class named Finding.
		/// </summary>
		private static object GetInspectionFindingObject(string token)
		{
			Finding udo = new Finding();
			udo.Token = token;
			var converter = new UDOConverter<Finding>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.InspectionPointType maps to the class named PointType.
		/// </summary>
		private static object GetInspectionPointTypeObject(string token)
		{
			PointType udo = new PointType();
			udo.Token = token;
			var converter = new UDOConverter<PointType>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// The Class alias makes this name bind to the CommonMasterData Class type rather than to
		/// the namespace of the same name. Serves ObjectTypes.Class.
		/// </summary>
		private static object GetClassObject(string token)
		{
			Class udo = new Class();
			udo.Token = token;
			var converter = new UDOConverter<Class>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.MeterReading.
		/// </summary>
		private static object GetMeterReadingObject(string token)
		{
			MeterReading udo = new MeterReading();
			udo.Token = token;
			var converter = new UDOConverter<MeterReading>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.InspectionReading.
		/// </summary>
		private static object GetInspectionReadingObject(string token)
		{
			InspectionReading udo = new InspectionReading();
			udo.Token = token;
			var converter = new UDOConverter<InspectionReading>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.MaterialList.
		/// </summary>
		private static object GetMaterialListObject(string token)
		{
			MaterialList udo = new MaterialList();
			udo.Token = token;
			var converter = new UDOConverter<MaterialList>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.Trade.
		/// </summary>
		private static object GetTradeObject(string token)
		{
			Trade udo = new Trade();
			udo.Token = token;
			var converter = new UDOConverter<Trade>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Also reached indirectly from CreateAction's CreateAdjustment branch. Changing what this
		/// returns changes what CreateAdjustment.MaintenanceOrder holds.
		/// </summary>
		private static object GetMaintenanceOrderObject(string token)
		{
			MaintenanceOrder udo = new MaintenanceOrder();
			udo.Token = token;
			var converter = new UDOConverter<MaintenanceOrder>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.PMSchedule maps to the class named Schedule.
		/// </summary>
		private static object GetPMScheduleObject(string token)
		{
			Schedule udo = new Schedule();
			udo.Token = token;
			var converter = new UDOConverter<Schedule>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.MaintenanceOrderTemplate.
		/// </summary>
		private static object GetMaintenanceOrderTemplateObject(string token)
		{
			MaintenanceOrderTemplate udo = new MaintenanceOrderTemplate();
			udo.Token = token;
			var converter = new UDOConverter<MaintenanceOrderTemplate>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.Task. The type is written fully qualified in the declaration, the new
		/// expression and the converter's type argument, and all three must name the same class.
		/// </summary>
		private static object GetTaskObject(string token)
		{
			CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task.Task udo = new CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task.Task();
			udo.Token = token;
			var converter = new UDOConverter<CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task.Task>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.MaintainableItem.
		/// </summary>
		private static object GetMaintainableItemObject(string token)
		{
			MaintainableItem udo = new MaintainableItem();
			udo.Token = token;
			var converter = new UDOConverter<MaintainableItem>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.Category.
		/// </summary>
		private static object GetCategoryObject(string token)
		{
			Category udo = new Category();
			udo.Token = token;
			var converter = new UDOConverter<Category>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.SupplierScoreCard.
		/// </summary>
		private static object GetSupplierScoreCard(string token)
		{
			SupplierScoreCard udo = new SupplierScoreCard();
			udo.Token = token;
			var converter = new UDOConverter<SupplierScoreCard>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ItemPropertyCheckList.
		/// </summary>
		private static object GetItemPropertyCheckList(string token)
		{
			ItemPropertyCheckList udo = new ItemPropertyCheckList();
			udo.Token = token;
			var converter = new UDOConverter<ItemPropertyCheckList>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.OrderlessProduction maps to the class OrderlessProductionDocument.
		/// </summary>
		private static object GetOrderlessProdcutionDocument(string token)
		{
			OrderlessProductionDocument udo = new OrderlessProductionDocument();
			udo.Token = token;
			var converter = new UDOConverter<OrderlessProductionDocument>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.OrderlessProductionTemplate.
		/// </summary>
		private static object GetOrderlessProdcutionTemplate(string token)
		{
			OrderlessProductionTemplate udo = new OrderlessProductionTemplate();
			udo.Token = token;
			var converter = new UDOConverter<OrderlessProductionTemplate>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.Substitute.
		/// </summary>
		private static object GetSubstitute(string token)
		{
			Substitute udo = new Substitute();
			udo.Token = token;
			var converter = new UDOConverter<Substitute>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.PDCLog. The PDCSettings helper sits near the end of the class.
		/// </summary>
		private static object GetPDCLog(string token)
		{
			PDCLog udo = new PDCLog();
			udo.Token = token;
			var converter = new UDOConverter<PDCLog>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.WeightDocument.
		/// </summary>
		private static object GetWeightDocument(string token)
		{
			WeightDocument udo = new WeightDocument();
			udo.Token = token;
			var converter = new UDOConverter<WeightDocument>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.WeightLog.
		/// </summary>
		private static object GetWeightLog(string token)
		{
			WeightLog udo = new WeightLog();
			udo.Token = token;
			var converter = new UDOConverter<WeightLog>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ActionFact.
		/// </summary>
		private static object GetActionFact(string token)
		{
			ActionFact udo = new ActionFact();
			udo.Token = token;
			var converter = new UDOConverter<ActionFact>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ExpiryDateEvalTemplate.
		/// </summary>
		private static object GetExpiryDateEvalTemplate(string token)
		{
			ExpiryDateEvalTemplate udo = new ExpiryDateEvalTemplate();
			udo.Token = token;
			var converter = new UDOConverter<ExpiryDateEvalTemplate>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.PreferredVendors.
		/// </summary>
		private static object GetPreferredVendors(string token)
		{
			PreferredVendors udo = new PreferredVendors();
			udo.Token = token;
			var converter = new UDOConverter<PreferredVendors>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ResourceCheckList and builds a ResourceCheckList.
		/// </summary>
		private static object RscCheckList(string token)
		{
			ResourceCheckList udo = new ResourceCheckList();
			udo.Token = token;
			var converter = new UDOConverter<ResourceCheckList>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.OperationCheckList and builds an OperationCheckList.
		/// </summary>
		private static object OprCheckList(string token)
		{
			OperationCheckList udo = new OperationCheckList();
			udo.Token = token;
			var converter = new UDOConverter<OperationCheckList>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// The method shares its name with the class it creates. In type positions such as the
		/// declaration and the new expression, C# looks up only types, so the body still builds the
		/// TimeTempRegEntry class.
		/// </summary>
		private static object TimeTempRegEntry(string token)
		{
			TimeTempRegEntry udo = new TimeTempRegEntry();
			udo.Token = token;
			var converter = new UDOConverter<TimeTempRegEntry>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Same name sharing as above: DownTime in a type position means the class, not this
		/// method.
		/// </summary>
		private static object DownTime(string token)
		{
			DownTime udo = new DownTime();
			udo.Token = token;
			var converter = new UDOConverter<DownTime>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.ReworkReason maps to the class ReworkReason, although this method's name is
		/// plural.
		/// </summary>
		private static object ReworkReasons(string token)
		{
			ReworkReason udo = new ReworkReason();
			udo.Token = token;
			var converter = new UDOConverter<ReworkReason>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.ScrapReason maps to the class ScrapReasons, which is plural, unlike the
		/// rework case.
		/// </summary>
		private static object ScrapReason(string token)
		{
			ScrapReasons udo = new ScrapReasons();
			udo.Token = token;
			var converter = new UDOConverter<ScrapReasons>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.DownTimeReason with a converted DownTimeReason.
		/// </summary>
		private static object DownTiemReason(string token)
		{
			DownTimeReason udo = new DownTimeReason();
			udo.Token = token;

			var converter = new UDOConverter<DownTimeReason>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.ReworkReasonGroup maps to the plural class ReworkReasonGroups.
		/// </summary>
		private static object ReworkReasonGroup(string token)
		{
			ReworkReasonGroups udo = new ReworkReasonGroups();
			udo.Token = token;
			var converter = new UDOConverter<ReworkReasonGroups>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.ScrapReasonGroup maps to ScrapReasonGroups.
		/// </summary>
		private static object ScrapReasonGroup(string token)
		{
			ScrapReasonGroups udo = new ScrapReasonGroups();
			udo.Token = token;
			var converter = new UDOConverter<ScrapReasonGroups>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.DownTimeReasonGroup maps to DownTimeReasonGroups.
		/// </summary>
		private static object DownTimeReasonGroup(string token)
		{
			DownTimeReasonGroups udo = new DownTimeReasonGroups();
			udo.Token = token;
			var converter = new UDOConverter<DownTimeReasonGroups>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ItemIngredientData. The method and the class share a name, and the
		/// type positions bind to the class.
		/// </summary>
		private static object ItemIngredientData(string token)
		{
			ItemIngredientData udo = new ItemIngredientData();
			udo.Token = token;
			var converter = new UDOConverter<ItemIngredientData>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.Nutrient with a converted Nutrient.
		/// </summary>
		private static object Nutrient(string token)
		{
			Nutrient udo = new Nutrient();
			udo.Token = token;
			var converter = new UDOConverter<Nutrient>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.IngredientClassification.
		/// </summary>
		private static object IngredientClassification(string token)
		{
			IngredientClassification udo = new IngredientClassification();
			udo.Token = token;
			var converter = new UDOConverter<IngredientClassification>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.IngredientClassificationType.
		/// </summary>
		private static object IngredientClassificationType(string token)
		{
			IngredientClassificationType udo = new IngredientClassificationType();
			udo.Token = token;
			var converter = new UDOConverter<IngredientClassificationType>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ResourcesAccounting. GetResourceAccounting produces an object of this
		/// same class for ObjectTypes.ResourceAccounting.
		/// </summary>
		private static object ResourcesAccounting(string token)
		{
			ResourcesAccounting udo = new ResourcesAccounting();
			udo.Token = token;
			var converter = new UDOConverter<ResourcesAccounting>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.InventoryRegistry maps to the class InventoryRegister.
		/// </summary>
		private static object InventoryRegistry(string token)
		{
			
				InventoryRegister udo = new InventoryRegister();
				udo.Token = token;
				var converter = new UDOConverter<InventoryRegister>();
				var calculated = converter.Convert(udo);
				return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.OperationTimeRecordingAdjustment.
		/// </summary>
		private static object OperationTimeRecordingsAdj(string token)
		{
			OperationTimeRecordingAdjustment udo = new OperationTimeRecordingAdjustment();
			udo.Token = token;
			var converter = new UDOConverter<OperationTimeRecordingAdjustment>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.OperationTimeRecording.
		/// </summary>
		private static object OperationTimeRecordings(string token)
		{
			OperationTimeRecording udo = new OperationTimeRecording();
			udo.Token = token;
			var converter = new UDOConverter<OperationTimeRecording>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.AdditionalBatchDetails, the first case in CreateDocument's switch.
		/// </summary>
		private static object AdditionalBatchDetailsObject(string token)
		{
			AdditionalBatchDetails udo = new AdditionalBatchDetails();
			udo.Token = token;
			var converter = new UDOConverter<AdditionalBatchDetails>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.IngredientTemplate.
		/// </summary>
		private static object IngredientTemplate(string token)
		{
			IngredientTemplate udo = new IngredientTemplate();
			udo.Token = token;
			var converter = new UDOConverter<IngredientTemplate>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.IngredientDailyValue maps to the class IngredientDailyValueMasterData.
		/// </summary>
		private static object IngredientDailyValue(string token)
		{
			IngredientDailyValueMasterData udo = new IngredientDailyValueMasterData();
			udo.Token = token;
			var converter = new UDOConverter<IngredientDailyValueMasterData>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.IngredientMasterData.
		/// </summary>
		private static object IngredientMasterData(string token)
		{
			IngredientMasterData udo = new IngredientMasterData();
			udo.Token = token;
			var converter = new UDOConverter<IngredientMasterData>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.Allergen.
		/// </summary>
		private static object Allergen(string token)
		{
			Allergen udo = new Allergen();
			udo.Token = token;
			var converter = new UDOConverter<Allergen>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.IngredientCategory.
		/// </summary>
		private static object IngredientCategory(string token)
		{
			IngredientCategory udo = new IngredientCategory();
			udo.Token = token;
			var converter = new UDOConverter<IngredientCategory>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Qualification here is the alias for the QualityControl class. Serves
		/// ObjectTypes.QCQualification.
		/// </summary>
		private static object GetQCQualification(string token)
		{
			Qualification udo = new Qualification();
			udo.Token = token;
			var converter = new UDOConverter<Qualification>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.Counter maps to the class CounterScheme.
		/// </summary>
		private static object GetCounter(string token)
		{
			CounterScheme udo = new CounterScheme();
			udo.Token = token;
			var converter = new UDOConverter<CounterScheme>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.SamplingTable.
		/// </summary>
		private static object GetSamplingTable(string token)
		{
			SamplingTable udo = new SamplingTable();
			udo.Token = token;
			var converter = new UDOConverter<SamplingTable>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.InspectionLevel.
		/// </summary>
		private static object GetInspectionLevel(string token)
		{
			InspectionLevel udo = new InspectionLevel();
			udo.Token = token;
			var converter = new UDOConverter<InspectionLevel>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.AcceptanceQualityLimit.
		/// </summary>
		private static object GetAcceptanceQualityLimit(string token)
		{
			AcceptanceQualityLimit udo = new AcceptanceQualityLimit();
			udo.Token = token;
			var converter = new UDOConverter<AcceptanceQualityLimit>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.QualityPlan.
		/// </summary>
		private static object GetQualityPlan(string token)
		{
			QualityPlan udo = new QualityPlan();
			udo.Token = token;
			var converter = new UDOConverter<QualityPlan>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.BatchTemplate.
		/// </summary>
		private static object ReturnBatchTemplateObject(string token)
		{
			BatchTemplate udo = new BatchTemplate();
			udo.Token = token;
			var converter = new UDOConverter<BatchTemplate>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.SerialTemplate.
		/// </summary>
		private static object ReturnSerialTemplateObject(string token)
		{
			SerialTemplate udo = new SerialTemplate();
			udo.Token = token;
			var converter = new UDOConverter<SerialTemplate>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.PrintLabelDefinition and builds a PrintLabelDefinition.
		/// </summary>
		private static object ReturnPrintLableDefinition(string token)
		{
			PrintLabelDefinition udo = new PrintLabelDefinition();
			udo.Token = token;
			var converter = new UDOConverter<PrintLabelDefinition>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.PrinterMasterData.
		/// </summary>
		private static object ReturnPrinterMasterData(string token)
		{
			PrinterMasterData udo = new PrinterMasterData();
			udo.Token = token;
			var converter = new UDOConverter<PrinterMasterData>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.PickReceipt.
		/// </summary>
		private static object ReturnPickReceipt(string token)
		{
			PickReceipt udo = new PickReceipt();
			udo.Token = token;
			var converter = new UDOConverter<PickReceipt>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ItemText.
		/// </summary>
		private static object ReturnItemText(string token)
		{
			ItemText udo = new ItemText();
			udo.Token = token;
			var converter = new UDOConverter<ItemText>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ItemTextGroup.
		/// </summary>
		private static object ReturnItemTextGroup(string token)
		{
			ItemTextGroup udo = new ItemTextGroup();
			udo.Token = token;
			var converter = new UDOConverter<ItemTextGroup>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ItemGroup.
		/// </summary>
		private static object ReturnItemGroup(string token)
		{
			ItemGroup udo = new ItemGroup();
			udo.Token = token;
			var converter = new UDOConverter<ItemGroup>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ItemGroupGroup.
		/// </summary>
		private static object ReturnItemGroupGroup(string token)
		{
			ItemGroupGroup udo = new ItemGroupGroup();
			udo.Token = token;
			var converter = new UDOConverter<ItemGroupGroup>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.ItemPhrases maps to the singular class ItemPhrase.
		/// </summary>
		private static object ReturnItemPhrases(string token)
		{
			ItemPhrase udo = new ItemPhrase();
			udo.Token = token;
			var converter = new UDOConverter<ItemPhrase>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.ItemPhrasesGroup maps to ItemPhraseGroup.
		/// </summary>
		private static object ReturnItemPhrasesGroup(string token)
		{
			ItemPhraseGroup udo = new ItemPhraseGroup();
			udo.Token = token;
			var converter = new UDOConverter<ItemPhraseGroup>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ItemClassification.
		/// </summary>
		private static object ReturnItemClassification(string token)
		{
			ItemClassification udo = new ItemClassification();
			udo.Token = token;
			var converter = new UDOConverter<ItemClassification>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ItemClassificationGroup.
		/// </summary>
		private static object ReturnItemClassificationGroup(string token)
		{
			ItemClassificationGroup udo = new ItemClassificationGroup();
			udo.Token = token;

			var converter = new UDOConverter<ItemClassificationGroup>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.InOutProperty maps to the class OperationInOutProperty.
		/// </summary>
		private static object ReturnInOutProperty(string token)
		{
			OperationInOutProperty udo = new OperationInOutProperty();
			udo.Token = token;
			var converter = new UDOConverter<OperationInOutProperty>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.LicensePlateGroup maps to the class LicencePlateGroup, whose spelling
		/// differs from the enum member.
		/// </summary>
		private static object ReturnLicensePlateGroup(string token)
		{
			LicencePlateGroup udo = new LicencePlateGroup();
			udo.Token = token;
			var converter = new UDOConverter<LicencePlateGroup>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.LicensePlate maps to the class LicencePlate.
		/// </summary>
		private static object ReturnLicensePlate(string token)
		{
			LicencePlate udo = new LicencePlate();
			udo.Token = token;
			var converter = new UDOConverter<LicencePlate>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.OperationProperty.
		/// </summary>
		private static object ReturnOperationProperty(string token)
		{
			OperationProperty udo = new OperationProperty();
			udo.Token = token;

			var converter = new UDOConverter<OperationProperty>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.OrderRecommendation, which is separate from the MRPOrderRecomendation
		/// case.
		/// </summary>
		private static object GetOrderRecommendation(string token)
		{
			OrderRecommendation udo = new OrderRecommendation();
			udo.Token = token;
			var converter = new UDOConverter<OrderRecommendation>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.QualityControlTestPool.
		/// </summary>
		private static object GetQualityControlTestPool(string token)
		{
			QualityControlTestPool udo = new QualityControlTestPool();
			udo.Token = token;
			var converter = new UDOConverter<QualityControlTestPool>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Shared target of both the QualityControlTest and QualityControlTest2 cases.
		/// </summary>
		private static object GetQualityControlTest2(string token)
		{
			QualityControlTest2 udo = new QualityControlTest2();
			udo.Token = token;
			var converter = new UDOConverter<QualityControlTest2>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.EmployeeCalendar.
		/// </summary>
		private static object GetEmployeeCalendar(string token)
		{
			EmployeeCalendar udo = new EmployeeCalendar();
			udo.Token = token;
			var converter = new UDOConverter<EmployeeCalendar>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.NcmrTransaction.
		/// </summary>
		private static object GetNcmrTransaction(string token)
		{
			NcmrTransaction udo = new NcmrTransaction();
			udo.Token = token;
			var converter = new UDOConverter<NcmrTransaction>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.Complaint.
		/// </summary>
		private static object GetComplaint(string token)
		{
			Complaint udo = new Complaint();
			udo.Token = token;
			var converter = new UDOConverter<Complaint>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ComplaintGroup.
		/// </summary>
		private static object GetComplaintGroup(string token)
		{
			ComplaintGroup udo = new ComplaintGroup();
			udo.Token = token;
			var converter = new UDOConverter<ComplaintGroup>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ComplaintReason.
		/// </summary>
		private static object GetComplaintReason(string token)
		{
			ComplaintReason udo = new ComplaintReason();
			udo.Token = token;
			var converter = new UDOConverter<ComplaintReason>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.VehicleInspection.
		/// </summary>
		private static object GetVehicleInspection(string token)
		{
			VehicleInspection udo = new VehicleInspection();
			udo.Token = token;
			var converter = new UDOConverter<VehicleInspection>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.VehicleInspectionGroup.
		/// </summary>
		private static object GetVehicleInspectionGroup(string token)
		{
			VehicleInspectionGroup udo = new VehicleInspectionGroup();
			udo.Token = token;
			var converter = new UDOConverter<VehicleInspectionGroup>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.VehicleInspectionReasons maps to the singular class VehicleInspectionReason.
		/// </summary>
		private static object GetVehicleInspectionReasons(string token)
		{
			VehicleInspectionReason udo = new VehicleInspectionReason();
			udo.Token = token;
			var converter = new UDOConverter<VehicleInspectionReason>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ResourceProperty.
		/// </summary>
		private static object ReturnResourceProperty(string token)
		{
			ResourceProperty udo = new ResourceProperty();
			udo.Token = token;
			var converter = new UDOConverter<ResourceProperty>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.PickOrder.
		/// </summary>
		private static object ReturnPickOrderObject(string token)
		{
			PickOrder udo = new PickOrder();
			udo.Token = token;
			var converter = new UDOConverter<PickOrder>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ItemPropertyGroup.
		/// </summary>
		private static object ItemPropertyGroupObject(string token)
		{
			ItemPropertyGroup udo = new ItemPropertyGroup();
			udo.Token = token;
			var converter = new UDOConverter<ItemPropertyGroup>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.Defect.
		/// </summary>
		private static object ReturnDefect(string token)
		{
			Defect udo = new Defect();
			udo.Token = token;
			var converter = new UDOConverter<Defect>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.DefectGroup.
		/// </summary>
		private static object ReturnDefectGroup(string token)
		{
			DefectGroup udo = new DefectGroup();
			udo.Token = token;
			var converter = new UDOConverter<DefectGroup>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.Reason.
		/// </summary>
		private static object ReturnReason(string token)
		{
			Reason udo = new Reason();
			udo.Token = token;

			var converter = new UDOConverter<Reason>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ReasonGroup.
		/// </summary>
		private static object ReturnReasonGroup(string token)
		{
			ReasonGroup udo = new ReasonGroup();
			udo.Token = token;

			var converter = new UDOConverter<ReasonGroup>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.Inspector.
		/// </summary>
		private static object ReturnInspector(string token)
		{
			Inspector udo = new Inspector();
			udo.Token = token;

			var converter = new UDOConverter<Inspector>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.InspectorGroup.
		/// </summary>
		private static object ReturnInspectorGroup(string token)
		{
			InspectorGroup udo = new InspectorGroup();
			udo.Token = token;

			var converter = new UDOConverter<InspectorGroup>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.InspectorNcmr.
		/// </summary>
		private static object ReturnInspectorNcmr(string token)
		{
			InspectorNcmr udo = new InspectorNcmr();
			udo.Token = token;
			var converter = new UDOConverter<InspectorNcmr>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ReasonNcmr.
		/// </summary>
		private static object ReturnReasonNcmr(string token)
		{
			ReasonNcmr udo = new ReasonNcmr();
			udo.Token = token;
			var converter = new UDOConverter<ReasonNcmr>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.HelpConfig.
		/// </summary>
		private static object ReturnHelpConfig(string token)
		{
			HelpConfig udo = new HelpConfig();
			udo.Token = token;
			var converter = new UDOConverter<HelpConfig>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.TestProtocolTemplate.
		/// </summary>
		private static object TestProtocolTemplateObject(string token)
		{
			TestProtocolTemplate udo = new TestProtocolTemplate();
			udo.Token = token;

			var converter = new UDOConverter<TestProtocolTemplate>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.Wordbook.
		/// </summary>
		private static object ReturnWordbookObject(string token)
		{
			Wordbook udo = new Wordbook();
			udo.Token = token;

			var converter = new UDOConverter<Wordbook>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ClosingCode.
		/// </summary>
		private static object GetClosingCode(string token)
		{
			ClosingCode udo = new ClosingCode();
			udo.Token = token;
			var converter = new UDOConverter<ClosingCode>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.Priority.
		/// </summary>
		private static object GetPriority(string token)
		{
			Priority udo = new Priority();
			udo.Token = token;
			var converter = new UDOConverter<Priority>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.TemplateCheckpoint.
		/// </summary>
		private static object GetTemplateCheckpointObject(string token)
		{
			TemplateCheckpoint udo = new TemplateCheckpoint();
			udo.Token = token;
			var converter = new UDOConverter<TemplateCheckpoint>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.PMQualification, a class distinct from the aliased QualityControl
		/// Qualification.
		/// </summary>
		private static object GetPMQualification(string token)
		{
			PMQualification udo = new PMQualification();
			udo.Token = token;
			var converter = new UDOConverter<PMQualification>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.EffectiveMeterType. The type is spelled out with its full namespace
		/// in all three places it appears.
		/// </summary>
		private static object GetEffectiveMeterType(string token)
		{
			CylaLia.ProcessForce.API.Documents.PlantMaintenance.EffectiveMeterType.EffectiveMeterType udo = new CylaLia.ProcessForce.API.Documents.PlantMaintenance.EffectiveMeterType.EffectiveMeterType();
			udo.Token = token;
			var converter = new UDOConverter<CylaLia.ProcessForce.API.Documents.PlantMaintenance.EffectiveMeterType.EffectiveMeterType>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.CostingCostCategory with the Costing.CostCategory class.
		/// ReturnCostCategory uses the Documents.CostCategory class instead.
		/// </summary>
		private static object GetCostingCostCategory(string token)
		{
			CylaLia.ProcessForce.API.Documents.Costing.CostCategory.CostCategory udo = new CylaLia.ProcessForce.API.Documents.Costing.CostCategory.CostCategory();
			udo.Token = token;
			var converter = new UDOConverter<CylaLia.ProcessForce.API.Documents.Costing.CostCategory.CostCategory>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.CostedBillOfMaterials.
		/// </summary>
		private static object GetCostedBillOfMaterials(string token)
		{
			CostedBillOfMaterials udo = new CostedBillOfMaterials();
			udo.Token = token;
			var converter = new UDOConverter<CostedBillOfMaterials>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ItemCosting.
		/// </summary>
		private static object GetItemCosting(string token)
		{
			ItemCosting udo = new ItemCosting();
			udo.Token = token;
			var converter = new UDOConverter<ItemCosting>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.CostsComparison.
		/// </summary>
		private static object GetCostsComparison(string token)
		{
			CostsComparison udo = new CostsComparison();
			udo.Token = token;
			var converter = new UDOConverter<CostsComparison>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ResourceCosting.
		/// </summary>
		private static object GetResourceCosting(string token)
		{
			ResourceCosting udo = new ResourceCosting();
			udo.Token = token;
			var converter = new UDOConverter<ResourceCosting>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.TestProperty.
		/// </summary>
		private static object TestPropertyObject(string token)
		{
			TestProperty udo = new TestProperty();
			udo.Token = token;
			var converter = new UDOConverter<TestProperty>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.TestPropertyGroup.
		/// </summary>
		private static object TestPropertyGroupObject(string token)
		{
			TestPropertyGroup udo = new TestPropertyGroup();
			udo.Token = token;
			var converter = new UDOConverter<TestPropertyGroup>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.TestProtocolGroup.
		/// </summary>
		private static object TestProtocolGroupObject(string token)
		{
			TestProtocolGroup udo = new TestProtocolGroup();
			udo.Token = token;
			var converter = new UDOConverter<TestProtocolGroup>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.TestProtocol.
		/// </summary>
		private static object TestProtocolObject(string token)
		{
			TestProtocol udo = new TestProtocol();
			udo.Token = token;
			var converter = new UDOConverter<TestProtocol>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ItemProperty.
		/// </summary>
		private static object ItemPropertyObject(string token)
		{
			ItemProperty udo = new ItemProperty();
			udo.Token = token;
			var converter = new UDOConverter<ItemProperty>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.SimpleProductionPlanning.
		/// </summary>
		private static object ReturnSimpleProductionPlanningObject(string token)
		{
			SimpleProductionPlanning udo = new SimpleProductionPlanning();
			udo.Token = token;
			var converter = new UDOConverter<SimpleProductionPlanning>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.DraftDocumentAuthorization.
		/// </summary>
		private static object ReturnDraftDocumentAuthorizationObject(string token)
		{
			DraftDocumentAuthorization udo = new DraftDocumentAuthorization();
			udo.Token = token;
			var converter = new UDOConverter<DraftDocumentAuthorization>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.Shift.
		/// </summary>
		private static object ReturnShiftObject(string token)
		{
			Shift udo = new Shift();
			udo.Token = token;
			var converter = new UDOConverter<Shift>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.CapacityCalendar.
		/// </summary>
		private static object ReturnCapacityCalendarObject(string token)
		{
			CapacityCalendar udo = new CapacityCalendar();
			udo.Token = token;
			var converter = new UDOConverter<CapacityCalendar>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.Team.
		/// </summary>
		private static object ReturnTeamObject(string token)
		{
			Team udo = new Team();
			udo.Token = token;
			var converter = new UDOConverter<Team>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.WorkRegistration.
		/// </summary>
		private static object GetWorkRegistration(string token)
		{
			WorkRegistration udo = new WorkRegistration();
			udo.Token = token;
			var converter = new UDOConverter<WorkRegistration>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.ItemDetails maps to the class ItemDetails.
		/// </summary>
		private static object ReturnItemDetail(string token)
		{
			ItemDetails udo = new ItemDetails();
			udo.Token = token;
			var converter = new UDOConverter<ItemDetails>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Also reached indirectly from CreateAction's CreateAdjustment branch. Its result becomes
		/// CreateAdjustment.ManufacturingOrder.
		/// </summary>
		private static object ReturnManufacturingOrder(string token)
		{
			ManufacturingOrder udo = new ManufacturingOrder();
			udo.Token = token;
			var converter = new UDOConverter<ManufacturingOrder>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.Operation.
		/// </summary>
		private static object ReturnOperationObject(string token)
		{
			Operation udo = new Operation();
			udo.Token = token;
			var converter = new UDOConverter<Operation>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.Routing.
		/// </summary>
		private static object ReturnRoutingObject(string token)
		{
			Routing udo = new Routing();
			udo.Token = token;
			var converter = new UDOConverter<Routing>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ManufacturingRelations.
		/// </summary>
		private static object GetManufacturingRelations(string token)
		{
			ManufacturingRelations udo = new ManufacturingRelations();
			udo.Token = token;
			var converter = new UDOConverter<ManufacturingRelations>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// ObjectTypes.ManufacturingOrderSeriesConfiguration maps to the class SeriesConfiguration.
		/// </summary>
		private static object GetManufacturingOrderSeriesConfiguration(string token)
		{
			SeriesConfiguration udo = new SeriesConfiguration();
			udo.Token = token;
			var converter = new UDOConverter<SeriesConfiguration>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.Resource.
		/// </summary>
		private static object ReturnResourceObject(string token)
		{
			Resource udo = new Resource();
			udo.Token = token;
			var converter = new UDOConverter<Resource>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ResourceGroup.
		/// </summary>
		private static object ReturnResourceGroupObject(string token)
		{
			ResourceGroup udo = new ResourceGroup();
			udo.Token = token;
			var converter = new UDOConverter<ResourceGroup>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Takes the token but builds no object.
		/// </summary>
		private static object ReturnCrystalmanagerObject(string token)
		{
			// CreateDocument's CrystalManager case therefore always gives the caller null.
			return null;
		}

		/// <summary>
		/// ObjectTypes.BillOfMaterial maps to the class BillOfMaterial.
		/// </summary>
		private static object ReturnBillOfMaterial(string token)
		{
			BillOfMaterial udo = new BillOfMaterial();
			udo.Token = token;
			var converter = new UDOConverter<BillOfMaterial>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.Scenario.
		/// </summary>
		private static object GetScenarioObject(string token)
		{
			Scenario udo = new Scenario();
			udo.Token = token;
			var converter = new UDOConverter<Scenario>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.Forecast.
		/// </summary>
		private static object GetForecastObject(string token)
		{
			Forecast udo = new Forecast();
			udo.Token = token;
			var converter = new UDOConverter<Forecast>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.CostCategory with the Documents.CostCategory class, written fully
		/// qualified so it cannot bind to the Costing class of the same name.
		/// </summary>
		private static object ReturnCostCategory(string token)
		{
			CylaLia.ProcessForce.API.Documents.CostCategory.CostCategory udo = new CylaLia.ProcessForce.API.Documents.CostCategory.CostCategory();
			udo.Token = token;
			var converter = new UDOConverter<CylaLia.ProcessForce.API.Documents.CostCategory.CostCategory>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.CalendarTemplate.
		/// </summary>
		private static object GetCalendarTemplate(string token)
		{
			CalendarTemplate udo = new CalendarTemplate();
			udo.Token = token;
			var converter = new UDOConverter<CalendarTemplate>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ResourceCalendarStandardHours.
		/// </summary>
		private static object GetResourceCalendarStandardHours(string token)
		{
			ResourceCalendarStandardHours udo = new ResourceCalendarStandardHours();
			udo.Token = token;
			var converter = new UDOConverter<ResourceCalendarStandardHours>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ResourceCalendar.
		/// </summary>
		private static object GetResourceCalendar(string token)
		{
			ResourceCalendar udo = new ResourceCalendar();
			udo.Token = token;
			var converter = new UDOConverter<ResourceCalendar>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.ResourceAccounting, yet builds the same ResourcesAccounting class as
		/// the ResourcesAccounting helper. Both object types therefore yield objects of one class.
		/// </summary>
		private static object GetResourceAccounting(string token)
		{

			ResourcesAccounting udo = new ResourcesAccounting();
			udo.Token = token;
			var converter = new UDOConverter<ResourcesAccounting>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.CostingConfiguration.
		/// </summary>
		private static object ReturnCostingConfiguration(string token)
		{
			CostingConfiguration udo = new CostingConfiguration();
			udo.Token = token;
			var converter = new UDOConverter<CostingConfiguration>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.LabourGroup.
		/// </summary>
		private static object ReturnLabourGroup(string token)
		{
			LabourGroup udo = new LabourGroup();
			udo.Token = token;
			var converter = new UDOConverter<LabourGroup>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.OverheadTypes.
		/// </summary>
		private static object ReturnOverheadTypes(string token)
		{
			OverheadTypes udo = new OverheadTypes();
			udo.Token = token;
			var converter = new UDOConverter<OverheadTypes>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.TimeQuantityRegistration.
		/// </summary>
		private static object GetTimeQuantityRegistration(string token)
		{
			TimeQuantityRegistration udo = new TimeQuantityRegistration();
			udo.Token = token;
			var converter = new UDOConverter<TimeQuantityRegistration>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.PDCSettings.
		/// </summary>
		private static object GetPDCSettings(string token)
		{
			PDCSettings udo = new PDCSettings();
			udo.Token = token;
			var converter = new UDOConverter<PDCSettings>();
			var calculated = converter.Convert(udo);
			return calculated;
		}

		/// <summary>
		/// Serves ObjectTypes.InputOutputCheckList, the last helper in the class.
		/// </summary>
		private static object GetInputOutputCheckList(string token)
		{
			InputOutputCheckList udo = new InputOutputCheckList();
			udo.Token = token;
			var converter = new UDOConverter<InputOutputCheckList>();
			var calculated = converter.Convert(udo);
			return calculated;
		}
    }
}
