/*
 * Holds the scheduling state and header fields of a manufacturing order, such as priority, task
 * links, cached operations and computed delivery and lead times. Scheduling code calls
 * CalculateScheduleResultAdditionalFields, which fills the original delivery time, the internal
 * lead time and the delivery time, each only while it is still null. GetMinDeliveryTime queries
 * the linked sales order lines for the earliest ship date and time. Validation helpers check the
 * posting period against a configured date, and check advanced routing relations for cycles and
 * missing links. Header properties read and write through FieldDictionary.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Security;
using System.Text;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.Core.UI;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.DistributionRules;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Synchronization;
using CylaLia.ProcessForce.API.Documents.Other;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Scheduling;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.Scheduling;
using CylaLia.ProcessForce.Scheduling.ScheduleManager;
using CylaLia.ProcessForce.Scheduling.Task;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
#endregion

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    [RequireLicence(RequiredLicenceType.ProcessForce)]
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IManufacturingOrderTask
    {
        /// <summary>
        /// Cache behind Operations. Null means the list is built again on the next read.
        /// </summary>
        private List<IOperationTask> templOperations;
        public TaskState TaskState { get; set; }

        /// <summary>
        /// Maps straight onto U_Priority, so scheduling priority and the stored field never differ.
        /// </summary>
        public int Priority
        {
            get { return U_Priority; }
            set { U_Priority = value; }
        }

        public List<IManufacturingOrderTask> Predacessor { get; set; }

        public List<IManufacturingOrderTask> Sucessors { get; set; }

        /// <summary>
        /// On the first read, builds the list from the filled RoutingOperations rows and caches it.
        /// Later reads return that same list until the setter replaces it. Setting null forces a
        /// rebuild from the current rows.
        /// </summary>
        public List<IOperationTask> Operations
        {
            get
            {
                if (templOperations == null)
                {
                    var tmpOperations = new List<IOperationTask>();
                    // Unfilled rows are skipped so they do not become tasks.
                    var operations =RoutingOperations.Where(p => (p as ChildBeans).IsRowFilled());

                    foreach (var operation in operations)
                    {
                        var tempOperation = operation as IOperationTask;
                        tmpOperations.Add(tempOperation);
                    }
                    templOperations = tmpOperations;
                }
                return templOperations;
            }
            set { this.templOperations = value; }
        }

        public int DocNumber
        {
            get { return DocNum; }
        }

        public DateTime Start { get; set; }
        public DateTime Finish { get; set; }
        IBaseTask IBaseTask.Parent { get; set; }
        internal DateTime? DeliveryDateTime { get; set; }
        /// <summary>
        /// Null means the lead time has not been computed yet;
        /// CalculateScheduleResultAdditionalFields checks this before computing it.
        /// </summary>
        private TimeSpan? _internalLeadTime = null;
        private IDocLine _headerLine;

        public TimeSpan? InternalLeadTime
        {
            get { return _internalLeadTime; }
            set { _internalLeadTime = value; }
        }

        internal DateTime? OriginalDeliveryDateTime { get; set; }

        public string InventoryUoM { get; set; }
        public string InvntUoMCode { get; set; }
        public string InvntUoMGroupName { get; set; }
        /// <summary>
        /// Computes three values in order, skipping any that is already set. The original delivery
        /// time comes first, then the internal lead time, then the delivery time, which needs the
        /// lead time. The delivery time adds the lead time to the required date and time.
        /// </summary>
        internal void CalculateScheduleResultAdditionalFields()
        {
            // -1 means GetMinDeliveryTime has not run in this call. It always sets 0 or a sales
            // order DocEntry, which is how the check below tells whether to query again.
            int salesOrderDocEntry = -1;
            if (OriginalDeliveryDateTime == null)
            {
                // Orders with a parent order or extended relation parents take no delivery time
                // from sales orders and get MinValue instead.
                if (this.U_ParentMorDocEntry != 0 || this.GetExtendedRelationsParents().Count > 0)
                {
                    OriginalDeliveryDateTime = DateTime.MinValue;
                }
                else
                    OriginalDeliveryDateTime = GetMinDeliveryTime(out salesOrderDocEntry);
            }


            if (InternalLeadTime == null)
            {
                if (this.U_ParentMorDocEntry != 0 || this.GetExtendedRelationsParents().Count > 0)
                {
                    // For child orders, the lead time comes from a scheduling query keyed by item,
                    // revision, warehouse and the merged required date and time.
                    InternalLeadTime = Queries.Query.SchedulingQueries.GetValueOfInternalLeadTime(Token, "", "", U_ItemCode, U_Revision, U_Warehouse,  U_RequiredDate.MergeDateAndTimeObjectsIntoOne(U_RequiredTime), true, false);
                }
                else
                {
                    // Runs the sales order query only if the first block did not, because
                    // OriginalDeliveryDateTime was already set. Only the out DocEntry is used
                    // here.
                    if (salesOrderDocEntry < 0)
                        GetMinDeliveryTime(out salesOrderDocEntry);

                    InternalLeadTime = DataProvider.GetInternalLeadTimeFromSO(salesOrderDocEntry, U_ItemCode, U_Revision, U_Warehouse, U_RequiredDate.MergeDateAndTimeObjectsIntoOne(U_RequiredTime));
                }
            }

            if (DeliveryDateTime == null)
            {
                // A required date of MinValue or MaxValue counts as unset and gives a MinValue
                // delivery time. Otherwise the lead time, adjusted by the holiday calendar, is
                // added to the merged required date and time.
                if(U_RequiredDate == DateTime.MinValue || U_RequiredDate == DateTime.MaxValue)
                {
                    this.DeliveryDateTime = DateTime.MinValue;
                }
                else
                    this.DeliveryDateTime =  U_RequiredDate.MergeDateAndTimeObjectsIntoOne(U_RequiredTime) + DataProvider.SapCalendar.CorrectTimeSpanWithHolidayCallendar(U_RequiredDate.MergeDateAndTimeObjectsIntoOne(U_RequiredTime), InternalLeadTime.Value, addPeriod: true);

            }
        }

        /// <summary>
        /// Returns MinValue, with DocEntry 0, when no sales order rows are filled. Returns MaxValue
        /// when none of the queried rows has a ship date. Otherwise returns the earliest ship date
        /// and time, with the DocEntry of its row.
        /// </summary>
        private DateTime GetMinDeliveryTime(out int salesOrderDocEntry)
        {
            salesOrderDocEntry = 0;
            var SalesOrdersList =
                SalesOrders.Where(p => (p as ChildBeans).IsRowFilled()).Select(p => new {DE = p.U_DocEntry, DL = p.U_LineNo}).ToList();
            if (!SalesOrdersList.Any())
            {
                return DateTime.MinValue;
            }
            QueryManager queryManager = new QueryManager();
            StringBuilder sb = new StringBuilder();
            // The null-replacing function depends on the database: ifnull on HANA, isnull
            // otherwise.
            sb.AppendFormat("Select  \"ShipDate\"  ,{0}(\"U_DelTime\",0), \"DocEntry\" from RDR1  where ("
                , ConnectionHolder.DbType == DatabaseType.Hana ? "ifnull" : "isnull");
            for (int i = 0; i < SalesOrdersList.Count(); i++)
            {
                // Each sales order row adds a parameterised pair joined with OR. Two rows give "(
                // DocEntry=@De0 and LineNum=@Le0 ) OR ( DocEntry=@De1 and LineNum=@Le1 )".
                sb.AppendFormat(" {1} ( \"DocEntry\"=@De{0} and \"LineNum\" =@Le{0} )", i, i == 0 ? "" : "OR");
                queryManager.AddParameter(String.Format("De{0}", i), SalesOrdersList[i].DE);
                queryManager.AddParameter(String.Format("Le{0}", i), SalesOrdersList[i].DL);
            }
            sb.AppendLine(")");
            queryManager.CommandText = sb.ToString();
            // Starting at MaxValue lets the first dated row win the comparison.
            DateTime allDeliveryDateTime = DateTime.MaxValue;

            using (CTRecordset rs = queryManager.Execute(this.Token))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    DateTime deliveryDate = rs.Fields.Item(0).Value;
                    dynamic deliveryTime = rs.Fields.Item(1).Value;
                    if (deliveryDate != DateTime.MinValue)
                    {
                        // U_DelTime holds the time as an HHMM number; for example, 1430 gives hour
                        // 14 and minute 30.
                        int hour = (int) Math.Floor((double) deliveryTime / 100);
                        int min = deliveryTime % 100;
                        DateTime rowDate = new DateTime(deliveryDate.Year, deliveryDate.Month, deliveryDate.Day, hour, min, 0);
                        // A strict comparison keeps the first row on ties, so its DocEntry is the
                        // one returned.
                        if (rowDate < allDeliveryDateTime)
                        {
                            allDeliveryDateTime = rowDate;
                            salesOrderDocEntry = rs.Fields.Item(2).Value;
                        }
                    }
                    // The loop counts by RecordCount, so the recordset must be advanced by hand.
                    rs.MoveNext();
                }
            }
            return allDeliveryDateTime;
        }

        /// <summary>
        /// Skipped while InternalUpdate is set. Runs only when a filled routing operation has
        /// relations. Any detected cycle throws, naming the operations of the first cycle found;
        /// after that, ValidateAdvancedRelations checks each operation's own relations.
        /// </summary>
        private void ValidateAdvancedRelationsRules()
        {
            if (InternalUpdate)
                return;
            if (hasAdvancedvalidationsInRouting())
            {
                IPathRetriver pathRetriver = new PathRetriver();
                List<List<string>> cycles = pathRetriver.FindCyclesInMOR(this);
                if (cycles.Any())
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_CyclesDetected", String.Join(", ", cycles.First())), UDOCode);
                this.ValidateAdvancedRelations();
            }
        }

        private bool hasAdvancedvalidationsInRouting()
        {
            return this.RoutingOperations.Any(p => p.U_HasRelations == YesNoType.Yes && ((p as ChildBeans).IsRowFilled()));
        }

        /// <summary>
        /// Config value U_SynchDueDate selects the date to check. "S" uses the planned start and
        /// "E" the planned end, each falling back to the required date when unfilled; any other
        /// value uses the required date. If the chosen date is still unfilled, the current company
        /// date is used. Throws when the posting period check fails, so the true return is the only
        /// one.
        /// </summary>
        private bool ValidatePostingPeriod()
        {
            var checkDueDate = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_SynchDueDate");

            var checkingDate = DateTime.MinValue;
            switch (checkDueDate)
            {
                case "S":
                    checkingDate = ProductionOrderSynchronizer.IsDateFilled(this.U_PlannedStartDate)? this.U_PlannedStartDate: this.U_RequiredDate;
                    break;
                case "E":
                    checkingDate = ProductionOrderSynchronizer.IsDateFilled(this.U_PlannedEndDate)? this.U_PlannedEndDate: this.U_RequiredDate;
                    break;
                default:
                    checkingDate = this.U_RequiredDate;
                    break;
            }
            if (!ProductionOrderSynchronizer.IsDateFilled(checkingDate))
                checkingDate = DateAndTimeConversionsToolClass.GetCompanyDate(DateTime.Now, Token);



            if (!CylaLia.Core.DI.Queries.Query.Queries.PostingPeriodDueDate(Token, checkingDate))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_DueDatePostingPeriodNotInScope"), this.UDOCode);
            }
            return true;
        }

        /// <summary>
        /// For each filled operation with relations, takes the filled relations whose base line
        /// matches the operation's line number. None, LastFinish, FirstFinish and Overloading must
        /// have at least one relation or the method throws, and None is then turned into
        /// LastFinish. A starting operation has all its relations deleted.
        /// </summary>
        private void ValidateAdvancedRelations()
        {
            foreach (var routingOperation in this.RoutingOperations.Where(p => p.U_HasRelations == YesNoType.Yes && (p as ChildBeans).IsRowFilled() && (p.U_RelationType != OperationRelationType.StartingOperation || p.U_RelationType != OperationRelationType.Overloading)))
            {
                var myRelations = this.RoutingOperationRelations.Where(p => p.U_BaseLine == routingOperation.U_LineNum && (p as ChildBeans).IsRowFilled());
                switch (routingOperation.U_RelationType)
                {
                    case OperationRelationType.None:
                    case OperationRelationType.LastFinish:
                    case OperationRelationType.FirstFinish:
                    case OperationRelationType.Overloading:
                        if (!myRelations.Any())
                            throw new UDOException(Translation.GetTranslatedMessage("@CT_PF_AdvRelations_NorRelationsFound",routingOperation.U_OprCode), UDOCode);
                        if (routingOperation.U_RelationType == OperationRelationType.None)
                            routingOperation.U_RelationType = OperationRelationType.LastFinish;
                        break;
                    case OperationRelationType.StartingOperation:
                        if (myRelations.Any())
                        {
                            // Positions are deleted from highest to lowest so each deletion leaves
                            // the positions still to delete unchanged. For example, with positions
                            // 2 and 5, position 5 is removed first.
                            List<int> toDel = new List<int>();
                            foreach (ChildBeans myRelation in myRelations)
                            {
                                toDel.Add(myRelation.CurrentPos);
                            }
                            toDel.Sort();
                            toDel.Reverse();

                            foreach (int i in toDel)
                            {
                                this.RoutingOperationRelations.DelRowAtPos(i);
                            }
                        }
                        break;
                }
            }
        }

        internal bool IsLoadOnlyNeededForMRPProperites { get; set; }
        public bool AllTaskAreFreeze { get; set; }

        /// <summary>
        /// When true, ValidateAdvancedRelationsRules returns without checking.
        /// </summary>
        internal bool InternalUpdate;
        internal bool? WasUpdateQuantityForResourceSuccessfully;
        List<ItemData> _items = null;
        List<ItemData> _coproducts = null;
        List<ItemData> _scraps = null;
        /// <summary>
        /// Matches "name.items(digits)" text, for example "Item.Code(3)", capturing masterData,
        /// Items and Sequence. Items and Sequence may be empty.
        /// </summary>
        const string RegexChilds = @"(?<ChildData>(?<masterData>\w+)[.]{1}(?<Items>\w*)[(]{1}(?<Sequence>\d*)[)]{1})";
        /// <summary>
        /// Matches a field name followed by empty parentheses, for example "ItemCode()", capturing
        /// HeaderField.
        /// </summary>
        const string regexHeaders = @"(?<HeaderData>(?<HeaderField>\w+)[(]{1}[)]{1})";
        internal bool inventoryTransaction = false;
        private SAPbobsCOM.BoProductionOrderOriginEnum prodOrderOriginType;
        private bool _recalculateManufacturingTimes;
        private bool copy = false;
        private bool refreshComboboxs;
        /// <summary>
        /// Reads and writes go straight to the FieldDictionary entry. The dynamic value is
        /// converted to int on read.
        /// </summary>
        [DefaultValue(0)]
        public int DocEntry
        {
            get { return FieldDictionary["DocEntry"].Value ; }
            set { FieldDictionary["DocEntry"].Value = (object)value; }
        }

        [DefaultValue(0)]
        public int DocNum
        {
            get { return FieldDictionary["DocNum"].Value ; }
            set { FieldDictionary["DocNum"].Value = (object)value; }

        }
        /// <summary>
        /// Read-only, like Instance and Canceled below; the value comes only from FieldDictionary.
        /// </summary>
        public int Period
        {
            get { return FieldDictionary["Period"].Value ; }
        }

        public int Instance 
        {
            get { return FieldDictionary["Instance"].Value ; }

        }

        public int Series
        {
            get { return FieldDictionary["Series"].Value ; }
            set { FieldDictionary["Series"].Value = (object)value; }

        }

        public string Handwrtten
        {
            get { return FieldDictionary["Handwrtten"].Value ; }
            set { FieldDictionary["Handwrtten"].Value = (object)value; }

        }

        public string Canceled
        {
            get { return FieldDictionary["Canceled"].Value ; }
        }

        private bool onlyInOutItems;
        private bool cancelUIOperations;
        private bool statusChanged = false;
        private int routingOperationCode = 0;
        private int previousItemsSequenceNumber;
        private int previousCoproductsSequenceNumber;
        private int previousScrapsSequenceNumber;
        private int previousPhantomsSequenceNumber;
        private int previousOperationsSequenceNumber;
        private Dictionary<string, IDimensions> dimensionsParams;
        private bool AdvancedRelationsTransaction;
        private bool ForceCreateProcurmentDocumentsForItems;
        private bool ForceCreateProcurmentDocumentsForResources;
        private bool _isTransactionStarted = false;
        private JournalEntries oJournalEntry;
        private bool CreateVariance = false;
        private int addedLines = 0;
        public bool DisableSynchronization;
        private ManufacturingOrderProductionDataLoadingProvider _dataProvider;
        public bool IsUpdateRecomendationEndDateAfterUpdateReqDate = false;
    }
}
