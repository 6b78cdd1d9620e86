/*
 * Builds a manufacturing order document and reacts to changes in its header fields. The
 * constructor maps each child table to a child name, declares extra user data fields, lists the
 * children shown as matrices, creates one child bean per child name and subscribes to the formula,
 * row-delete and value-change events. Header changes reach the two dispatchers,
 * ManufacturingOrder_ValueChanging and ManufacturingOrder_ValueChanged, which pass each property
 * name to its own handler. ValueChanging can refuse a change by throwing. ValueChanged recomputes
 * the total quantity, the receipt price or the recommendation dates. Lines joins the header and
 * the filled child rows into one list, and Clean releases the linked operation and successor
 * graph.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Costing.New;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Extensions;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.Scheduling.Task;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder, IManufacturingOrderTask, IDoc
    {
        /// <summary>
        /// Starts as ByNrOfMors until a caller assigns another mode.
        /// </summary>
        public SplitMode SplitMode { get; set; } = SplitMode.ByNrOfMors;

        public List<IDocLine> Lines
        {
            get
            {
                // The header line always comes first, followed by the filled Items, Coproducts and
                // Scraps rows in that order, and Phantoms rows are left out. Union drops any entry
                // that is equal under the default comparer to one already added. Every read builds
                // a new list, so adding or removing entries in the result does not change the
                // child collections.
                IEnumerable<IDocLine> lines = new List<IDocLine>() { HeaderLine }
                    .Union(Items.Where(p => (p as ChildBeans).IsRowFilled()).Select(p => p as IDocLine));
                return lines
                    .Union(Coproducts.Where(p => (p as ChildBeans).IsRowFilled()).Select(p => p as IDocLine))
                    .Union(Scraps.Where(p => (p as ChildBeans).IsRowFilled()).Select(p => p as IDocLine))
                    .ToList();
            }
        }

        public DateTime ReleaseDate { get; set; }
        public RecomendationArg CreationArguments { get; set; }
        public ItemWhsKey CompareKey { get; set; }

        /// <summary>
        /// With recurrentlyAll set, Clean first cleans every operation, template operation and
        /// successor, passing the same flag down. After that it drops this order's own references
        /// to them. Any exception, for example a null collection met while recursing, makes it
        /// return false and leaves the references it had not yet reached still set.
        /// </summary>
        public bool Clean(bool recurrentlyAll = false)
        {
            try
            {
                if (recurrentlyAll)
                {
                    foreach (IOperationTask operation in Operations)
                        operation.Clean(recurrentlyAll);
                    foreach (IOperationTask templOperation in templOperations)
                        templOperation.Clean(recurrentlyAll);
                    foreach (IManufacturingOrderTask sucessor in Sucessors)
                        sucessor.Clean(recurrentlyAll);
                }
                Operations = null;
                Predacessor = null;
                Sucessors = null;
                templOperations = null;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns DataProvider's dictionary itself, so entries added through this property are
        /// seen by every other user of that DataProvider.
        /// </summary>
        public ConcurrentDictionary<string, IBillOfMaterial> ReferenceDictionary
        {
            get { return DataProvider.ReferenceDictionary; }
        }

        private bool WasTransaction { get; set; }
        public object StickedObject { get; set; }

        public BoProductionOrderOriginEnum ProductionOrderOriginType
        {
            get { return prodOrderOriginType; }
            set { prodOrderOriginType = value; }
        }

        public bool RecalculateManufacturingTimes
        {
            get { return _recalculateManufacturingTimes; }
            set { _recalculateManufacturingTimes = value; }
        }

        /// <summary>
        /// Both getters return the live dictionaries, which the constructor fills with one-letter
        /// codes: "I" maps to Items for exit documents, and "C" and "S" map to CoProducts and
        /// Scraps for entry documents.
        /// </summary>
        public Dictionary<string, string> ChildsNamesDictionaryForInventoryGenExitDocuments
        {
            get { return _childsNamesDictionaryForInventoryGenExitDocuments; }
        }

        public Dictionary<string, string> ChildsNamesDictionaryForInventoryGenEntryDocuments
        {
            get { return _childsNamesDictionaryForInventoryGenEntryDocuments; }
        }

        internal List<IManufacturingOrder> Parents { get; set; }
        internal int Level { get; set; }

        /// <summary>
        /// True when at least one filled routing operation row reports HasOverlayedOperation. Rows
        /// that are not filled are ignored even if their flag is set.
        /// </summary>
        internal bool HasOverlapping
        {
            get
            {
                return RoutingOperations.Count(p => (p as ManufacturingOrderRoutingOperations).IsRowFilled() && (p as ManufacturingOrderRoutingOperations).HasOverlayedOperation) > 0;
            }
        }

        public bool Create { get; set; }
        public bool UpdateParentReference { get; set; }
        public bool CloneSalesReference { get; set; }
        public int SplitNrOfMors { get; set; }
        public double SplitMORQty { get; set; }
        public double SplitResidueQty { get; set; }

        /// <summary>
        /// This property and the two below read and write FieldDictionary under the same names that
        /// the constructor declares through UDSDeclaration, so a key rename must be made in both
        /// places.
        /// </summary>
        internal string ResLinesLoaded
        {
            get { return FieldDictionary["ResLinesLoaded"].Value; }
            set { FieldDictionary["ResLinesLoaded"].Value = value; }
        }

        internal string OperPrpLoaded
        {
            get { return FieldDictionary["OperPrpLoaded"].Value; }
            set { FieldDictionary["OperPrpLoaded"].Value = value; }
        }

        internal string RscPrpLoaded
        {
            get { return FieldDictionary["RscPrpLoaded"].Value; }
            set { FieldDictionary["RscPrpLoaded"].Value = value; }
        }

        public string Address { get; set; } = string.Empty;
        public string IdentifierName { get; set; } = string.Empty;

        /// <summary>
        /// Both refresh flags start true for a new order.
        /// </summary>
        private bool refreshOperations = true;
        private bool refreshAll = true;
        private Dictionary<int, int> routingCustomOperationCodeMapping = new Dictionary<int, int>();
        /// <summary>
        /// A format string whose {0} receives a phantom row reference. For example, with U_Quantity
        /// 10, U_Factor 2, a phantom U_Quantity of 3 and a phantom U_Factor of 1, the formula gives
        /// (10/2*3)/1 = 15.
        /// </summary>
        private string phantomFormula = "=(U_Quantity()/U_Factor()*Phantoms.U_Quantity({0}))/Phantoms.U_Factor({0})";
        private Dictionary<string, string> _childsNamesDictionaryForInventoryGenExitDocuments = new Dictionary<string, string>();
        private Dictionary<string, string> _childsNamesDictionaryForInventoryGenEntryDocuments = new Dictionary<string, string>();

        public ManufacturingOrder()
        {
            // The child beans created below depend on the child names registered here, so this
            // setup has to run before anything reads Childs or ChildDictionary.
            NewMechanism = true;
            DocumentType = UDOTypes.Document;
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();

            // Maps each child table name to a child name. Each value is also the key of the
            // matching bean in Childs, for example "CT_PF_MOR12" maps to "Operation", the key of
            // the routing operations bean.
            ChildDictionary.Add("CT_PF_MOR1", "CoProducts");
            ChildDictionary.Add("CT_PF_MOR2", "Phantoms");
            ChildDictionary.Add("CT_PF_MOR3", "Items");
            ChildDictionary.Add("CT_PF_MOR4", "Scraps");
            ChildDictionary.Add("CT_PF_MOR6", "SalesOrd");
            ChildDictionary.Add("CT_PF_MOR12", "Operation");
            ChildDictionary.Add("CT_PF_MOR13", "RtgOprProperties");
            ChildDictionary.Add("CT_PF_MOR14", "RtgOprInOut");
            ChildDictionary.Add("CT_PF_MOR15", "RtgOprIOPrp");
            ChildDictionary.Add("CT_PF_MOR16", "RtgOprResource");
            ChildDictionary.Add("CT_PF_MOR17", "RtgOprRscPrp");
            ChildDictionary.Add("CT_PF_MOR18", "OperationTimes");
            ChildDictionary.Add("CT_PF_MOR19", "Attchmts");
            ChildDictionary.Add("CT_PF_MOR20", "OprRel");


            UDOCode = "CT_PF_ManufacOrd";
            TableName = "CT_PF_OMOR";
            List_DynamicFields = new Dictionary<string, string>();

            // Each declaration pairs a field name with a second identifier and a value type. The
            // last three names are the ones read by the ResLinesLoaded, OperPrpLoaded and
            // RscPrpLoaded properties.
            UDSDeclaration y = new UDSDeclaration("AbsoluteManufacturingTime", "AbsTS", typeof(string));
            UDSDeclaration.Add(y);
            UDSDeclaration t = new UDSDeclaration("TotalQty", "TotalQty", typeof(double));
            UDSDeclaration.Add(t);
            UDSDeclaration u = new UDSDeclaration("OcrCodes", "OcrCodeHDS", typeof(string));
            UDSDeclaration.Add(u);
            UDSDeclaration v = new UDSDeclaration("Branch", "branchH", typeof(string));
            UDSDeclaration.Add(v);
            UDSDeclaration w = new UDSDeclaration("ResLinesLoaded", "LoadedL", typeof(string));
            UDSDeclaration.Add(w);
            UDSDeclaration z = new UDSDeclaration("OperPrpLoaded", "LoadedO", typeof(string));
            UDSDeclaration.Add(z);
            UDSDeclaration x = new UDSDeclaration("RscPrpLoaded", "LoadedR", typeof(string));
            UDSDeclaration.Add(x);

            
            // Registers seven of the child names under UDOCode. The routing detail children, the
            // operation relations and the operation times are not part of this list.
            MatrixInformation = new Dictionary<string, List<string>>();
            List<string> MatrixList = new List<string>();
            MatrixList.Add("CoProducts");
            MatrixList.Add("Attchmts");
            MatrixList.Add("Items");
            MatrixList.Add("Scraps");
            MatrixList.Add("Phantoms");
            MatrixList.Add("Operation");
            MatrixList.Add("SalesOrd");
            // Recalculating formulas reruns the yield calculation, so U_TotalQty follows any
            // quantity change a formula makes.
            this.FormulaRecalculated += new System.EventHandler(this.ManufacturingOrder_FormulaRecalculated);
            MatrixInformation.Add(UDOCode, MatrixList);
            // Each child bean is built with true and this order as its owner, then stored under
            // the same name that ChildDictionary uses for its table.
            ManufacturingOrderCoproducts coProducts = new ManufacturingOrderCoproducts(true, this);
            Childs.Add("CoProducts", coProducts);
            ManufacturingOrderItems items = new ManufacturingOrderItems(true, this);
            Childs.Add("Items", items);
            ManufacturingOrderPhantoms phantoms = new ManufacturingOrderPhantoms(true, this);
            Childs.Add("Phantoms", phantoms);
            ManufacturingOrderScraps scraps = new ManufacturingOrderScraps(true, this);
            Childs.Add("Scraps", scraps);

            ManufacturingOrderSalesOrders salesOrders = new ManufacturingOrderSalesOrders(true, this);
            Childs.Add("SalesOrd", salesOrders);
            ManufacturingOrderAttachments attchments = new ManufacturingOrderAttachments(true, this);
            Childs.Add("Attchmts", attchments);
            ManufacturingOrderRoutingOperations routingOperations = new ManufacturingOrderRoutingOperations(true, this);
            Childs.Add("Operation", routingOperations);
            ManufacturingOrderRoutingOperationResources resOperation = new ManufacturingOrderRoutingOperationResources(true, this);
            Childs.Add("RtgOprResource", resOperation);

            ManufacturingOrderRoutingOperationProperties properties = new ManufacturingOrderRoutingOperationProperties
                (true, this);
            Childs.Add("RtgOprProperties", properties);

            ManufacturingOrderRoutingOperationResourceProperties resProperties = new ManufacturingOrderRoutingOperationResourceProperties(true, this);
            Childs.Add("RtgOprRscPrp", resProperties);

            ManufacturingOrderRoutingOperationInputOutput ioResource = new ManufacturingOrderRoutingOperationInputOutput(true, this);
            Childs.Add("RtgOprInOut", ioResource);

            ManufacturingOrderRoutingOperationInputOutputProperties ioProperties = new ManufacturingOrderRoutingOperationInputOutputProperties(true, this);
            Childs.Add("RtgOprIOPrp", ioProperties);

            ManufacturingOrderRoutingOperationRelations relationsOperation = new ManufacturingOrderRoutingOperationRelations(true, this);
            Childs.Add("OprRel", relationsOperation);
                      
            ManufacturingOrderOperationTimes operationTimes = new ManufacturingOrderOperationTimes(true, this);
            Childs.Add("OperationTimes", operationTimes);

            // Row deletions and header value changes are routed from here into the handlers of
            // this class.
            this.BeforeDeleteRow += new UDOBean.BeforeRowDeleted_del(ManufacturingOrder_BeforeDeleteRow);
            this.ValueChanged += new CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventHandler(this.ManufacturingOrder_ValueChanged);
            this.ValueChanging += new CylaLia.ProcessForce.API.Core.Structures.PropertyChangingEventHandler(this.ManufacturingOrder_ValueChanging);

            _childsNamesDictionaryForInventoryGenExitDocuments.Add("I", "Items");
            _childsNamesDictionaryForInventoryGenEntryDocuments.Add("C", "CoProducts");
            _childsNamesDictionaryForInventoryGenEntryDocuments.Add("S", "Scraps");
            // A new order has no parents until a caller adds them.
            Parents = new List<IManufacturingOrder>();
        }

        private void ManufacturingOrder_FormulaRecalculated(object sender, EventArgs e)
        {
            // Passing null as the event arguments is harmless, because the yield calculation never
            // reads its eventArgs parameter.
            ManufacturingOrder_U_YieldCalculation(sender, null);
        }

        private void ManufacturingOrder_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
        {
            // Defaults to no cancel, so any property without a case below is allowed to change.
            // U_Revision and U_ItemCode share the same status check.
            canel = false;
            switch (eventArgs.PropertyName)
            {
                case "U_Revision":
                case "U_ItemCode":
                    ManufacturingOrder_BeforeU_ItemCodeOrRevisionChanged(sender, eventArgs, out canel);
                    break;
                case "U_RtgCode":
                    ManufacturingOrder_BeforeU_RtgCodeChanged(sender, eventArgs, out canel);
                    break;
                case "U_BOMCode":
                    ManufacturingOrder_BeforeU_BOMCodeChanged(sender, eventArgs, out canel);
                    break;
                default:
                    break;
            }
        }

        private void ManufacturingOrder_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // The case labels use nameof, so they match the property names exactly and follow any
            // rename of those properties. U_Quantity and U_Yield share one handler, and so do
            // U_RequiredDate and U_RequiredTime.
            var propertyName = eventArgs.PropertyName;
            
            switch (propertyName)
            {
                case nameof(Series):
                    ManufacturingOrder_SeriesChanged(sender, eventArgs);
                    break;
                case nameof(U_ItemCode):
                    ManufacturingOrder_U_ItemCodeChanged(sender, eventArgs);
                    break;
                case nameof(U_Revision):
                    ManufacturingOrder_U_RevisionChanged(sender, eventArgs);
                    break;
                case nameof(U_Quantity):
                case nameof(U_Yield):
                    ManufacturingOrder_U_YieldCalculation(sender, eventArgs);
                    break;
                case nameof(U_BOMCode):
                    ManufacturingOrder_U_BOMCodeChanged(sender, eventArgs);
                    break;
                case nameof(U_RtgCode):
                    ManufacturingOrder_U_RtgCodeChanged(sender, eventArgs);
                    break;
                case nameof(U_Warehouse):
                    ManufacturingOrder_U_WarehouseChanged(sender, eventArgs);
                    break;
                case nameof(U_RequiredDate):
                case nameof(U_RequiredTime):
                    ManufacturingOrder_U_RequiredDateChanged(sender, eventArgs);
                    break;
                case nameof(U_AbsManTime):
                    SetAbsoluteManufacturingTime();
                    break;
                default:
                    break;
            }
        }

        private void ManufacturingOrder_U_RequiredDateChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Nothing happens while only the MRP properties are being loaded. Otherwise a
            // rescheduled order goes through TrySetRecommendationEndDate, and any other order gets
            // FillRecommendationDates.
            if (!IsLoadOnlyNeededForMRPProperites)
            {
                if (U_IsRescheduled == YesNoType.Yes)
                    TrySetRecommendationEndDate();
                else
                    FillRecommendationDates();
            }
        }

        private void ManufacturingOrder_U_YieldCalculation(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Treats U_Yield as a percentage. For example, a quantity of 50 at a yield of 80 gives
            // 50*100/80 = 62.5. The operation results are then recalculated from the new total.
            U_TotalQty = U_Quantity * 100 / U_Yield;
            RecalculateOperationResult(false);
        }

        private void ManufacturingOrder_U_SchedulingMtdChanged(object sender, EventArgs e)
        {
            // With Backward scheduling the planned end date is set to the required date. With
            // Forward scheduling the planned start date is set to the company date for this Token.
            // Any other method leaves both dates as they are.
            switch (U_SchedulingMtd)
            {
                case PF_MORSchedulingMthd.Backward:
                    U_PlannedEndDate = U_RequiredDate;
                    break;
                case PF_MORSchedulingMthd.Forward:
                    U_PlannedStartDate = CylaLia.Core.Connection.ConnectionHolder.GetCompanyDate(Token);
                    break;
            }
        }

        private void ManufacturingOrder_U_WarehouseChanged(object sender, EventArgs e)
        {
            if (IsLoadOnlyNeededForMRPProperites == false)
            {
                // The header price is looked up again from item, warehouse, revision and routing,
                // except while only the MRP properties are being loaded.
                U_Price = DataProvider.GetReceiptPriceForHeader(U_ItemCode, U_Warehouse, U_Revision, U_RtgCode);
            }

        }


        private void ManufacturingOrder_BeforeU_ItemCodeOrRevisionChanged(object sender, PropertyChangingEventArgs eventargs, out bool cancel)
        {
            // cancel is never set to true here. A blocked change is reported by throwing the
            // exception instead.
            cancel = false;
            // This relies on the order of the status values: Scheduled and every later status block
            // the change.
            if (U_Status >= ManufacturingOrderStatus.Scheduled)
            {
                throw new CantChangeBillOfMateriaCodeInThisStatusException();
            }
        }
        private bool IsRevisionValid(string bomCode, out InvalidReason invalidReason)
        {
            // The status test runs before the date test, so a revision that fails both reports
            // InvalidStatus. A valid revision returns true with InvalidReason.Unknown, and the
            // using block disposes the recordset on all three return paths.
            using (CTRecordset recordset = Query.ItemDetailsQueries.GetRevisionDetailsByBomCode(this.Token, bomCode))
            {
                if (InvalidStatus(recordset))
                {
                    invalidReason = InvalidReason.InvalidStatus;
                    return false;
                }
                if (InvalidDate(recordset))
                {
                    invalidReason = InvalidReason.InvalidDate;
                    return false;
                }
                invalidReason = InvalidReason.Unknown;
                return true;
            }
        }
    }
}
