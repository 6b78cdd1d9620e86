/*
 * Represents a routing master-data document. Header values live in FieldDictionary, and five child
 * tables (operations, properties, resources, resource properties and relations) sit in Childs
 * under string aliases. The routing also acts as a scheduling task: its filled operation rows are
 * exposed as operation tasks and cached until Clean resets them. Before relations are used, the
 * advanced-relation rules first reject cycles between operations and then check or rewrite each
 * operation's relation rows. Clean drops child and task references, and can first clean the nested
 * tasks.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.DistributionRules;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.Scheduling;
using CylaLia.ProcessForce.Scheduling.ScheduleManager;
using CylaLia.ProcessForce.Scheduling.Task;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.Routing
{
    [RequireLicence(RequiredLicenceType.SinglePlant)]
    internal partial class Routing : UDOBean, IRouting
    {
        public int Priority { get; set; }

        public TaskState TaskState { get; set; }

        /// <summary>
        /// Each read returns a new empty list and the setter discards its value, so nothing
        /// assigned here is kept.
        /// </summary>
        public List<IManufacturingOrderTask> Predacessor { get => new List<IManufacturingOrderTask>(); set { } }

        public List<IManufacturingOrderTask> Sucessors { get => new List<IManufacturingOrderTask>(); set { } }

        /// <summary>
        /// Built once and then served from templOperations, so row edits made after the first read
        /// are not seen until Clean sets the cache to null; assigning this property throws.
        /// </summary>
        List<IOperationTask> IManufacturingOrderTask.Operations
        {
            get
            {
                if (templOperations == null)
                {
                    var l = new List<IOperationTask>();

                    // Only filled rows become tasks; empty rows in the operations matrix are
                    // skipped.
                    foreach (IRoutingOperations rec in Operations.Where(p => ((ChildBeans)p).IsRowFilled()))
                    {
                        // The "as" cast yields null for a row that is not an IOperationTask, and
                        // that null is still added to the list.
                        IOperationTask t = rec as IOperationTask;
                        l.Add(t);
                    }
                    templOperations = l;
                }
                return templOperations;
            }
            set => throw new NotImplementedException();
        }
        /// <summary>
        /// Cache for the explicit IManufacturingOrderTask.Operations getter; null means it has not
        /// been built yet.
        /// </summary>
        private List<IOperationTask> templOperations;
        public int DocNumber { get; set; }

        public DateTime Start { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public DateTime Finish { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        IBaseTask IBaseTask.Parent { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        /// <summary>
        /// Runs only when some filled operation has relations. Cycle detection comes before the
        /// per-operation checks so that a looping relation graph is reported on its own. Only the
        /// first cycle found is joined with ", " into the message.
        /// </summary>
        private void ValidateAdvancedRelationsRules()
        {
            if (hasAdvancedvalidationsInRouting())
            {
                IPathRetriver pathRetriver = new PathRetriver();

                // Cycles come back as lists of strings, one list per cycle found in this routing.
                List<List<string>> cycles = pathRetriver.FindCyclesInMOR(this);
                if (cycles.Any())
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_CyclesDetected", string.Join(", ", cycles.First())), this.UDOCode);

                ValidateAdvancedRelations();
            }
        }

        /// <summary>
        /// True as soon as one filled operation row has U_HasRelations set to Yes.
        /// </summary>
        private bool hasAdvancedvalidationsInRouting()
        {
            return Operations.Any(p => p.U_HasRelations == YesNoType.Yes && ((ChildBeans)p).IsRowFilled());
        }

        private void ValidateAdvancedRelations()
        {
            foreach (IRoutingOperations replannedOperation in Operations.Where(p => p.U_HasRelations == YesNoType.Yes && ((ChildBeans)p).IsRowFilled() && !(p.U_RelationType == OperationRelationType.StartingOperation && p.U_RelationType == OperationRelationType.Overloading)))
            {
                // This is a deferred query, so each Any call or loop below re-reads Relations.
                // Relation rows are linked to an operation by U_BaseLine equal to the operation's
                // U_LineNum.
                var relation = Relations.Where(p => p.U_BaseLine == replannedOperation.U_LineNum && ((ChildBeans)p).IsRowFilled());
                switch (replannedOperation.U_RelationType)
                {
                    case OperationRelationType.None:
                    case OperationRelationType.LastFinish:
                    case OperationRelationType.FirstFinish:
                    case OperationRelationType.Overloading:
                        // For these relation types at least one relation row is required; without
                        // one, the error names the operation by its U_OprCode.
                        if (!relation.Any())
                        {
                            throw new UDOException(Translation.GetTranslatedMessage("@CT_PF_AdvRelations_NorRelationsFound", replannedOperation.U_OprCode), this.UDOCode);
                        }
                        else
                        {
                            // A None type that has relation rows is rewritten in place to
                            // LastFinish, so the document is changed by validation.
                            if (replannedOperation.U_RelationType == OperationRelationType.None)
                            {
                                replannedOperation.U_RelationType = OperationRelationType.LastFinish;
                            }
                        }
                        break;

                    // A starting operation keeps no relation rows, so any that point to it are
                    // deleted.
                    case OperationRelationType.StartingOperation:
                        if (relation.Any())
                        {
                            // Positions are copied into a plain list first, so the deferred query
                            // is not re-read while Relations is being changed.
                            List<int> rows = new List<int>();
                            foreach (ChildBeans _relation in relation)
                            {
                                rows.Add(_relation.CurrentPos);
                            }
                            // Deleting in descending order keeps the remaining positions valid.
                            // For rows at 2 and 5, deleting 5 and then 2 works; deleting 2 first
                            // would shift row 5 to 4.
                            rows.Sort();
                            rows.Reverse();
                            foreach (int row in rows)
                            {
                                Relations.DelRowAtPos(row);
                            }
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Header properties read and write FieldDictionary by column name with a direct cast, so a
        /// stored value of another type throws InvalidCastException when read.
        /// </summary>
        public string Code { get { return (string)FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        public string Name { get { return (string)FieldDictionary["Name"].Value; } set { FieldDictionary["Name"].Value = value; } }
        public int DocEntry { get { return (int)FieldDictionary["DocEntry"].Value; } set { FieldDictionary["DocEntry"].Value = value; } }
        public string Canceled { get { return (string)FieldDictionary["Canceled"].Value; } set { FieldDictionary["Canceled"].Value = value; } }
        public string Object { get { return (string)FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }
        public int LogInst { get { return (int)FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        public int UserSign { get { return (int)FieldDictionary["UserSign"].Value; } set { FieldDictionary["UserSign"].Value = value; } }
        public string Transfered { get { return (string)FieldDictionary["Transfered"].Value; } set { FieldDictionary["Transfered"].Value = value; } }
        public DateTime CreateDate { get { return (DateTime)FieldDictionary["CreateDate"].Value; } set { FieldDictionary["CreateDate"].Value = value; } }
        public DateTime CreateTime { get { return (DateTime)FieldDictionary["CreateTime"].Value; } set { FieldDictionary["CreateTime"].Value = value; } }
        public DateTime UpdateDate { get { return (DateTime)FieldDictionary["UpdateDate"].Value; } set { FieldDictionary["UpdateDate"].Value = value; } }
        public DateTime UpdateTime { get { return (DateTime)FieldDictionary["UpdateTime"].Value; } set { FieldDictionary["UpdateTime"].Value = value; } }
        public string DataSource { get { return (string)FieldDictionary["DataSource"].Value; } set { FieldDictionary["DataSource"].Value = value; } }
        public string U_RtgCode { get { return (string)FieldDictionary["U_RtgCode"].Value; } set { FieldDictionary["U_RtgCode"].Value = value; } }
        public string U_RtgName { get { return (string)FieldDictionary["U_RtgName"].Value; } set { FieldDictionary["U_RtgName"].Value = value; } }
        /// <summary>
        /// Maps enum value 1 to the stored "Y" and value 2 to "N".
        /// </summary>
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 1)]
        public YesNoType U_Active { get { return (YesNoType)FieldDictionary["U_Active"].Value; } set { FieldDictionary["U_Active"].Value = value; } }
        public string U_Remarks { get { return (string)FieldDictionary["U_Remarks"].Value; } set { FieldDictionary["U_Remarks"].Value = value; } }
        public string U_TechInstructions { get { return (string)FieldDictionary["U_TechInstructions"].Value; } set { FieldDictionary["U_TechInstructions"].Value = value; } }
        public int Level { get; set; }

        /// <summary>
        /// Returns false instead of throwing if any step fails. With recurrentlyAll set, the cached
        /// tasks, each operation row and the successors are cleaned before the references are
        /// cleared.
        /// </summary>
        public bool Clean(bool recurrentlyAll = false)
        {
            bool result;
            try
            {
                if (recurrentlyAll)
                {
                    // The ?? covers the case where the task cache was never built.
                    foreach (var operation in this.templOperations ?? new List<IOperationTask>())
                    {
                        operation.Clean(recurrentlyAll);
                    }
                    foreach (var operation in this.Operations)
                    {
                        ((IOperationTask)operation).Clean(recurrentlyAll);
                    }
                    // Sucessors always returns an empty list, so this loop has no items.
                    foreach (var mfor in Sucessors)
                    {
                        ((IOperationTask)mfor).Clean(recurrentlyAll);
                    }
                }
                // Setting Operations to null stores null as the current child under "rtgOprMtx";
                // nulling templOperations makes the next task read rebuild the cache.
                this.Operations = null;
                this.Predacessor = null;
                this.Sucessors = null;
                templOperations = null;
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Read-only view of the dimensionsParams field.
        /// </summary>
        public Dictionary<string, IDimensions> DimensionsParams { get => dimensionsParams; }
        private Dictionary<string, IDimensions> dimensionsParams;
        /// <summary>
        /// Each child accessor reads the CurrentChild stored under its alias in Childs with "as",
        /// giving null on a type mismatch. The setter uses a direct cast, so a value that is not a
        /// ChildBeans throws.
        /// </summary>
        public IRoutingOperations Operations
        {
            get { return Childs["rtgOprMtx"].CurrentChild as IRoutingOperations; }
            set { Childs["rtgOprMtx"].CurrentChild = (ChildBeans)value; }
        }
        public IRoutingOperationRelations Relations
        {
            get { return Childs["Relations"].CurrentChild as IRoutingOperationRelations; }
            set { Childs["Relations"].CurrentChild = (ChildBeans)value; }
        }
        public IRoutingOperationProperties OperationProperties
        {
            get { return Childs["rtgOprPrp"].CurrentChild as IRoutingOperationProperties; }
            set { Childs["rtgOprPrp"].CurrentChild = (ChildBeans)value; }
        }
        public IRoutingOperationResources OperationResources
        {
            get { return Childs["rtgOprRsc"].CurrentChild as IRoutingOperationResources; }
            set { Childs["rtgOprRsc"].CurrentChild = (ChildBeans)value; }
        }
        public IRoutingOperationResourceProperties OperationResourceProperties
        {
            get { return Childs["rtgOprRPr"].CurrentChild as IRoutingOperationResourceProperties; }
            set { Childs["rtgOprRPr"].CurrentChild = (ChildBeans)value; }
        }
        /// <summary>
        /// The aliases added to ChildDictionary must match the Childs keys and the keys the child
        /// accessors use; a mismatch causes a KeyNotFoundException on access.
        /// </summary>
        public Routing()
        {
            DocumentType = UDOTypes.MasterData;
            ChildDictionary = new Dictionary<string, string>();
            ChildDictionary.Add("CT_PF_RTG1", "rtgOprMtx");
            ChildDictionary.Add("CT_PF_RTG2", "rtgOprPrp");
            ChildDictionary.Add("CT_PF_RTG3", "rtgOprRsc");
            ChildDictionary.Add("CT_PF_RTG4", "rtgOprRPr");
            ChildDictionary.Add("CT_PF_RTG5", "Relations");
            UDOCode = "CT_PF_Routing";
            TableName = "CT_PF_ORTG";
            List_DynamicFields = new Dictionary<string, string>();
            // Every child collection is created with true and a back-reference to this routing
            // before it is registered.
            RoutingOperations routingOperations = new RoutingOperations(true, this);
            RoutingOperationProperties routingOperationProperties = new RoutingOperationProperties(true, this);
            RoutingOperationResources routingOperationResources = new RoutingOperationResources(true, this);
            RoutingOperationResourceProperties routingOperationResourceProperties = new RoutingOperationResourceProperties(true, this);
            RoutingOperationRelations routingOperationRelations = new RoutingOperationRelations(true, this);
            Childs = new Dictionary<string, ChildBeans>();
            Childs.Add("rtgOprMtx", routingOperations);
            Childs.Add("rtgOprPrp", routingOperationProperties);
            Childs.Add("rtgOprRsc", routingOperationResources);
            Childs.Add("rtgOprRPr", routingOperationResourceProperties);
            Childs.Add("Relations", routingOperationRelations);
            // Routing_BeforeDeleteRow is attached for row deletes on this document, and
            // NewMechanism is set as the last step of construction.
            this.BeforeDeleteRow += new BeforeRowDeleted_del(Routing_BeforeDeleteRow);
            NewMechanism = true;
        }
    }
}
