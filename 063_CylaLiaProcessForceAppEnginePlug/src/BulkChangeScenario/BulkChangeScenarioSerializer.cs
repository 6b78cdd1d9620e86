/*
 * Converts an IBulkChangeScenario document into a BulkChangeScenario model in one pass. The header
 * values are copied first, then each of ten row collections is rebuilt row by row. In every
 * collection, only rows whose IsRowFilled returns true are taken, in the source's order, and each
 * becomes a fresh model row. After a header or row has its named fields filled, the same source
 * and target pair is handed to the inherited UDFsToModel. The source document is only read, and
 * the returned model gets new lists of its own rather than the source's collections.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BulkChangeScenario
{
    using System.Linq;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario;
    using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;

    public partial class BulkChangeScenarioSerializer : ProcessForceUdoBeanSerializer<BulkChangeScenario, IBulkChangeScenario>
    {
        /// <summary>
        /// Expects a non-null udo whose ten row collections are also non-null. A null udo throws on
        /// its first property read. Each collection is passed to Where, so a null collection would
        /// throw ArgumentNullException part-way through, after the header and earlier lists were
        /// already built.
        /// </summary>
        public override BulkChangeScenario ToModel(IBulkChangeScenario udo)
        {
            // Header fields are copied in the initializer. Fields with a cast go through an
            // explicit conversion to a nullable model enum, so a null source stays null. For a
            // numeric or enum source, C# does not check that the value names a defined member, so
            // an unlisted value passes through unchanged.
            BulkChangeScenario model = new BulkChangeScenario()
            {
                Code = udo.Code,
                Name = udo.Name,
                UserSign = udo.UserSign,
                U_LastExecutedBy = udo.U_LastExecutedBy,
                U_LastExecutedDate = udo.U_LastExecutedDate,
                U_ChangeScope = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.BulkChangeScope?)(udo.U_ChangeScope),
                U_Status = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.BulkChangeScenarioStatus?)(udo.U_Status),
                U_FItemCodeFrom = udo.U_FItemCodeFrom,
                U_FItemCodeTo = udo.U_FItemCodeTo,
                U_FItmsGrpCod = udo.U_FItmsGrpCod,
                U_FRevStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.BulkChangeRevisionStatus?)(udo.U_FRevStatus),
                U_FRevDefault = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.BulkChangeYesNoType?)(udo.U_FRevDefault),
                U_FRevMrpDefault = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.BulkChangeYesNoType?)(udo.U_FRevMrpDefault),
                U_FIgnoreProperties = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_FIgnoreProperties),
                U_FPropExactlyMatch = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_FPropExactlyMatch),
                U_FPropLinkAnd = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_FPropLinkAnd),
                U_FTPPRtgAnd = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_FTPPRtgAnd),
                U_FTPPOprAnd = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_FTPPOprAnd),
                U_FTItmRevStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.BulkChangeRevisionStatus?)(udo.U_FTItmRevStatus),
                U_FTCpRevStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.BulkChangeRevisionStatus?)(udo.U_FTCpRevStatus),
                U_FTScRevStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.BulkChangeRevisionStatus?)(udo.U_FTScRevStatus),
                U_FTItemsAnd = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_FTItemsAnd),
                U_FTCoproductsAnd = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_FTCoproductsAnd),
                U_FTItemsProdProcesAnd = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_FTItemsProdProcesAnd)
            };

            // Runs after the initializer, so the header's own fields are already set when the
            // inherited step gets the pair. It also runs before any of the ten row lists below are
            // assigned.
            UDFsToModel(udo, model);

            // FilterItems
            model.FilterItems = new System.Collections.Generic.List<BulkChangeScenarioFilterItems>();
            // The same pattern is used for all ten collections. Where drops rows for which
            // IsRowFilled is false, ToList is needed because ForEach is a List method, and the
            // delegate maps one row. ToList evaluates IsRowFilled on every row before any row is
            // mapped. Example: three source rows where the second is unfilled give two model rows,
            // the first and third in that order. Each keeps its own U_LineNum, so the numbers can
            // skip one. With no filled rows the list stays empty but is never null.
            udo.FilterItems.Where(udoFilterItems => udoFilterItems.IsRowFilled()).ToList().ForEach(delegate (IBulkChangeScenarioFilterItems udoFilterItems)
            {
                BulkChangeScenarioFilterItems m = new BulkChangeScenarioFilterItems();
                // The row is added before its fields are set. The list holds a reference to the
                // same object, so the assignments below show up in it. If a later step throws, the
                // exception leaves ToModel, so no half-filled row is ever returned.
                model.FilterItems.Add(m);

                m.U_ItemCode = udoFilterItems.U_ItemCode;
                m.U_ComponentType = udoFilterItems.U_ComponentType;

                // U_LineNum is copied from the source row rather than counted here, so it keeps
                // the source numbering. UDFsToModel then gets the row pair after its named fields
                // are set, the same order the header uses.
                m.U_LineNum = udoFilterItems.U_LineNum;
                UDFsToModel(udoFilterItems, m);
            });

            // FilterProperties
            model.FilterProperties = new System.Collections.Generic.List<BulkChangeScenarioFilterProperties>();
            // Property filter rows carry only a property code and a U_Selected value, both copied
            // without conversion.
            udo.FilterProperties.Where(udoFilterProperties => udoFilterProperties.IsRowFilled()).ToList().ForEach(delegate (IBulkChangeScenarioFilterProperties udoFilterProperties)
            {
                BulkChangeScenarioFilterProperties m = new BulkChangeScenarioFilterProperties();
                model.FilterProperties.Add(m);

                m.U_PropertyCode = udoFilterProperties.U_PropertyCode;
                m.U_Selected = udoFilterProperties.U_Selected;

                m.U_LineNum = udoFilterProperties.U_LineNum;
                UDFsToModel(udoFilterProperties, m);
            });

            // FilterRoutings
            model.FilterRoutings = new System.Collections.Generic.List<BulkChangeScenarioFilterProdProcRoutings>();
            // Routing filter rows carry a single routing code plus the line number.
            udo.FilterRoutings.Where(udoFilterRoutings => udoFilterRoutings.IsRowFilled()).ToList().ForEach(delegate (IBulkChangeScenarioFilterProdProcRoutings udoFilterRoutings)
            {
                BulkChangeScenarioFilterProdProcRoutings m = new BulkChangeScenarioFilterProdProcRoutings();
                model.FilterRoutings.Add(m);

                m.U_RtgCode = udoFilterRoutings.U_RtgCode;

                m.U_LineNum = udoFilterRoutings.U_LineNum;
                UDFsToModel(udoFilterRoutings, m);
            });

            // FilterOperations
            model.FilterOperations = new System.Collections.Generic.List<BulkChangeScenarioFilterProdProcOperations>();
            // Operation filter rows follow the same shape, with one operation code per row.
            udo.FilterOperations.Where(udoFilterOperations => udoFilterOperations.IsRowFilled()).ToList().ForEach(delegate (IBulkChangeScenarioFilterProdProcOperations udoFilterOperations)
            {
                BulkChangeScenarioFilterProdProcOperations m = new BulkChangeScenarioFilterProdProcOperations();
                model.FilterOperations.Add(m);

                m.U_OprCode = udoFilterOperations.U_OprCode;

                m.U_LineNum = udoFilterOperations.U_LineNum;
                UDFsToModel(udoFilterOperations, m);
            });

            // FilterResources
            model.FilterResources = new System.Collections.Generic.List<BulkChangeScenarioFilterProdProcResources>();
            // Resource filter rows likewise carry one resource code per row.
            udo.FilterResources.Where(udoFilterResources => udoFilterResources.IsRowFilled()).ToList().ForEach(delegate (IBulkChangeScenarioFilterProdProcResources udoFilterResources)
            {
                BulkChangeScenarioFilterProdProcResources m = new BulkChangeScenarioFilterProdProcResources();
                model.FilterResources.Add(m);

                m.U_RscCode = udoFilterResources.U_RscCode;

                m.U_LineNum = udoFilterResources.U_LineNum;
                UDFsToModel(udoFilterResources, m);
            });

            // BOMs
            model.BOMs = new System.Collections.Generic.List<BulkChangeBOMs>();
            // BOM rows copy the current BOM code, item and revision next to the U_NewRevision,
            // U_NewRevCode and U_NewRevStatus values. Unlike the header statuses, U_NewRevStatus
            // has no explicit cast here, so its model property must accept the source value as it
            // is.
            udo.BOMs.Where(udoBOMs => udoBOMs.IsRowFilled()).ToList().ForEach(delegate (IBulkChangeBOMs udoBOMs)
            {
                BulkChangeBOMs m = new BulkChangeBOMs();
                model.BOMs.Add(m);

                m.U_BOMCode = udoBOMs.U_BOMCode;
                m.U_ItemCode = udoBOMs.U_ItemCode;
                m.U_Revision = udoBOMs.U_Revision;
                m.U_Selected = udoBOMs.U_Selected;
                m.U_NewRevision = udoBOMs.U_NewRevision;
                m.U_NewRevCode = udoBOMs.U_NewRevCode;
                m.U_NewRevStatus = udoBOMs.U_NewRevStatus;

                m.U_LineNum = udoBOMs.U_LineNum;
                UDFsToModel(udoBOMs, m);
            });

            // Items
            model.Items = new System.Collections.Generic.List<BulkChangeItems>();
            // Item rows are the widest. Every listed field, including the U_BC values and
            // U_OcrCode through U_OcrCode5, is copied one to one with no cast. Any model field not
            // named here is left for UDFsToModel or its default.
            udo.Items.Where(udoItems => udoItems.IsRowFilled()).ToList().ForEach(delegate (IBulkChangeItems udoItems)
            {
                BulkChangeItems m = new BulkChangeItems();
                model.Items.Add(m);

                m.U_ItemCode = udoItems.U_ItemCode;
                m.U_Revision = udoItems.U_Revision;
                m.U_BCComponentType = udoItems.U_BCComponentType;
                m.U_BCBaseLineNum = udoItems.U_BCBaseLineNum;
                m.U_BCBOMCode = udoItems.U_BCBOMCode;
                m.U_BCBOMItemCode = udoItems.U_BCBOMItemCode;
                m.U_BCBOMRevision = udoItems.U_BCBOMRevision;
                m.U_BCNewItemCode = udoItems.U_BCNewItemCode;
                m.U_BCNewRevision = udoItems.U_BCNewRevision;
                m.U_BCChangedFields = udoItems.U_BCChangedFields;
                m.U_BCSelected = udoItems.U_BCSelected;
                m.U_BCIsNew = udoItems.U_BCIsNew;
                m.U_BCToDelete = udoItems.U_BCToDelete;
                m.U_Sequence = udoItems.U_Sequence;
                m.U_Description = udoItems.U_Description;
                m.U_Factor = udoItems.U_Factor;
                m.U_FactorDescription = udoItems.U_FactorDescription;
                m.U_Quantity = udoItems.U_Quantity;
                m.U_Result = udoItems.U_Result;
                m.U_BatchResult = udoItems.U_BatchResult;
                m.U_Formula = udoItems.U_Formula;
                m.U_InventoryUoM = udoItems.U_InventoryUoM;
                m.U_ScrapPercentage = udoItems.U_ScrapPercentage;
                m.U_IssueType = udoItems.U_IssueType;
                m.U_Remarks = udoItems.U_Remarks;
                m.U_WhsCode = udoItems.U_WhsCode;
                m.U_Price = udoItems.U_Price;
                m.U_PriceList = udoItems.U_PriceList;
                m.U_Currency = udoItems.U_Currency;
                m.U_OccrCode = udoItems.U_OccrCode;
                m.U_OcrCode = udoItems.U_OcrCode;
                m.U_OcrCode2 = udoItems.U_OcrCode2;
                m.U_OcrCode3 = udoItems.U_OcrCode3;
                m.U_OcrCode4 = udoItems.U_OcrCode4;
                m.U_OcrCode5 = udoItems.U_OcrCode5;
                m.U_Project = udoItems.U_Project;
                // U_SubRecepitItem is spelled the same on both sides, so renaming either the udo
                // or the model property alone breaks this assignment at compile time.
                m.U_SubRecepitItem = udoItems.U_SubRecepitItem;
                m.U_Yield = udoItems.U_Yield;

                m.U_LineNum = udoItems.U_LineNum;
                // As with every row kind, the inherited step runs last for this row, after
                // U_LineNum.
                UDFsToModel(udoItems, m);
            });

            // Routings
            model.Routings = new System.Collections.Generic.List<BulkChangeRoutings>();
            // Routing rows have no plain item code. The only item-related values they carry are
            // the U_BCBOMCode, U_BCBOMItemCode and U_BCBOMRevision copied here, and operation and
            // resource rows carry the same three.
            udo.Routings.Where(udoRoutings => udoRoutings.IsRowFilled()).ToList().ForEach(delegate (IBulkChangeRoutings udoRoutings)
            {
                BulkChangeRoutings m = new BulkChangeRoutings();
                model.Routings.Add(m);

                m.U_BCBaseLineNum = udoRoutings.U_BCBaseLineNum;
                m.U_BCBOMCode = udoRoutings.U_BCBOMCode;
                m.U_BCBOMItemCode = udoRoutings.U_BCBOMItemCode;
                m.U_BCBOMRevision = udoRoutings.U_BCBOMRevision;
                m.U_BCNewRtgCode = udoRoutings.U_BCNewRtgCode;
                m.U_BCChangedFields = udoRoutings.U_BCChangedFields;
                m.U_BCSelected = udoRoutings.U_BCSelected;
                m.U_BCIsNew = udoRoutings.U_BCIsNew;
                m.U_BCToDelete = udoRoutings.U_BCToDelete;
                m.U_RtgCode = udoRoutings.U_RtgCode;
                m.U_IsDefault = udoRoutings.U_IsDefault;
                m.U_IsRollUpDefault = udoRoutings.U_IsRollUpDefault;
                m.U_NextRtgOprCode = udoRoutings.U_NextRtgOprCode;
                m.U_TechInstructions = udoRoutings.U_TechInstructions;
                // U_ValidF and U_ValidT are copied as a pair, with no check that one comes before
                // the other.
                m.U_ValidF = udoRoutings.U_ValidF;
                m.U_ValidT = udoRoutings.U_ValidT;
                m.U_Remarks = udoRoutings.U_Remarks;

                m.U_LineNum = udoRoutings.U_LineNum;
                UDFsToModel(udoRoutings, m);
            });

            // Operations
            model.Operations = new System.Collections.Generic.List<BulkChangeOperations>();
            // Operation rows add sequence, overlay and relation values. U_RtgCode and U_RtgOprCode
            // are copied as given, and nothing here matches them against the Routings list built
            // just above.
            udo.Operations.Where(udoOperations => udoOperations.IsRowFilled()).ToList().ForEach(delegate (IBulkChangeOperations udoOperations)
            {
                BulkChangeOperations m = new BulkChangeOperations();
                model.Operations.Add(m);

                m.U_BCBaseLineNum = udoOperations.U_BCBaseLineNum;
                m.U_BCBOMCode = udoOperations.U_BCBOMCode;
                m.U_BCBOMItemCode = udoOperations.U_BCBOMItemCode;
                m.U_BCBOMRevision = udoOperations.U_BCBOMRevision;
                m.U_BCNewOprCode = udoOperations.U_BCNewOprCode;
                m.U_BCChangedFields = udoOperations.U_BCChangedFields;
                m.U_BCSelected = udoOperations.U_BCSelected;
                m.U_BCIsNew = udoOperations.U_BCIsNew;
                m.U_BCToDelete = udoOperations.U_BCToDelete;
                m.U_RtgCode = udoOperations.U_RtgCode;
                m.U_RtgOprCode = udoOperations.U_RtgOprCode;
                m.U_OprCode = udoOperations.U_OprCode;
                m.U_OprSequence = udoOperations.U_OprSequence;
                m.U_OprOverlayId = udoOperations.U_OprOverlayId;
                m.U_OprOverlayCode = udoOperations.U_OprOverlayCode;
                m.U_OprOverlayQty = udoOperations.U_OprOverlayQty;
                m.U_Remarks = udoOperations.U_Remarks;
                m.U_IgnoreYield = udoOperations.U_IgnoreYield;
                m.U_HasRelations = udoOperations.U_HasRelations;
                m.U_TestProtocolNo = udoOperations.U_TestProtocolNo;
                m.U_QCActive = udoOperations.U_QCActive;
                m.U_ForceExecOrder = udoOperations.U_ForceExecOrder;
                m.U_RelationType = udoOperations.U_RelationType;

                m.U_LineNum = udoOperations.U_LineNum;
                UDFsToModel(udoOperations, m);
            });

            // Resources
            model.Resources = new System.Collections.Generic.List<BulkChangeResources>();
            // Resource rows copy rates, times and totals side by side. U_QueueTotal, U_SetupTotal,
            // U_RunTotal and U_StockTotal are taken from the source rather than recomputed from
            // the matching time and rate values, so the model reports whatever the document held,
            // even if those disagree.
            udo.Resources.Where(udoResources => udoResources.IsRowFilled()).ToList().ForEach(delegate (IBulkChangeResources udoResources)
            {
                BulkChangeResources m = new BulkChangeResources();
                model.Resources.Add(m);

                m.U_RscCode = udoResources.U_RscCode;
                m.U_BCBaseLineNum = udoResources.U_BCBaseLineNum;
                m.U_BCBOMCode = udoResources.U_BCBOMCode;
                m.U_BCBOMItemCode = udoResources.U_BCBOMItemCode;
                m.U_BCBOMRevision = udoResources.U_BCBOMRevision;
                m.U_BCNewRscCode = udoResources.U_BCNewRscCode;
                m.U_BCChangedFields = udoResources.U_BCChangedFields;
                m.U_BCSelected = udoResources.U_BCSelected;
                m.U_BCIsNew = udoResources.U_BCIsNew;
                m.U_BCToDelete = udoResources.U_BCToDelete;
                m.U_RtgCode = udoResources.U_RtgCode;
                m.U_RtgOprCode = udoResources.U_RtgOprCode;
                m.U_OprCode = udoResources.U_OprCode;
                m.U_RtgOprRscCode = udoResources.U_RtgOprRscCode;
                m.U_RscType = udoResources.U_RscType;
                m.U_IsDefault = udoResources.U_IsDefault;
                m.U_MachineCode = udoResources.U_MachineCode;
                m.U_QueueTime = udoResources.U_QueueTime;
                m.U_SetupTime = udoResources.U_SetupTime;
                m.U_RunTime = udoResources.U_RunTime;
                m.U_StockTime = udoResources.U_StockTime;
                m.U_RunRate = udoResources.U_RunRate;
                m.U_StockRate = udoResources.U_StockRate;
                m.U_SetupRate = udoResources.U_SetupRate;
                m.U_QueueRate = udoResources.U_QueueRate;
                m.U_Remarks = udoResources.U_Remarks;
                m.U_HasCycles = udoResources.U_HasCycles;
                m.U_CycleCap = udoResources.U_CycleCap;
                m.U_NrOfResources = udoResources.U_NrOfResources;
                m.U_IssueType = udoResources.U_IssueType;
                m.U_Project = udoResources.U_Project;
                m.U_OcrCode = udoResources.U_OcrCode;
                m.U_OcrCode2 = udoResources.U_OcrCode2;
                m.U_OcrCode3 = udoResources.U_OcrCode3;
                m.U_OcrCode4 = udoResources.U_OcrCode4;
                m.U_OcrCode5 = udoResources.U_OcrCode5;
                m.U_QueueTotal = udoResources.U_QueueTotal;
                m.U_SetupTotal = udoResources.U_SetupTotal;
                m.U_RunTotal = udoResources.U_RunTotal;
                m.U_StockTotal = udoResources.U_StockTotal;

                m.U_LineNum = udoResources.U_LineNum;
                UDFsToModel(udoResources, m);
            });

            // The model now has its header, the inherited step's output and all ten lists, any of
            // which may be empty.
            return model;
        }
    }
}
