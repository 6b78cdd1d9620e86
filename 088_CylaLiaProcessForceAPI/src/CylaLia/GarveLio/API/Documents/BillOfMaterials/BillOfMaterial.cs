/*
 * Models a bill of materials record whose header fields live in FieldDictionary, and also serves
 * as a manufacturing order task for scheduling. Operations lazily builds a list of the filled
 * routing operation rows for SelectedRouting and caches it until the list is assigned null.
 * ValidateAdvancedRelationsRules goes through each filled routing that has an operation flagged
 * with relations. For each one it selects that routing, clears the cached Operations, asks
 * PathRetriver for cycles and throws on the first one found. It then calls
 * ValidateAdvancedRelations, which checks and adjusts the relation rows of every operation in that
 * routing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Timers;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Documents.DistributionRules;
using CylaLia.ProcessForce.Scheduling.ScheduleManager;
using CylaLia.ProcessForce.Scheduling.Task;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    [RequireLicence(RequiredLicenceType.Silver)]
    internal partial class BillOfMaterial : Core.ExtendedUDO, IBillOfMaterial
    {
        /// <summary>
        /// Filters which routing rows Operations returns. Changing it does not clear the cached
        /// list, so Operations must also be set to null to take effect.
        /// </summary>
        public string SelectedRouting { get; set; }
        /// <summary>
        /// Cache behind Operations; null means the list has not been built yet.
        /// </summary>
        List<IOperationTask> templOperations;
        #region IManufacturingOrderTask
        /// <summary>
        /// These scheduling properties are plain auto-properties, not FieldDictionary entries like
        /// the header fields below.
        /// </summary>
        public int Priority { get; set; }
        public TaskState TaskState { get; set; }
        public List<IManufacturingOrderTask> Predacessor { get; set; }
        public List<IManufacturingOrderTask> Sucessors { get; set; }
        public List<IOperationTask> Operations
        {
            get

            {
                // The list is built once and then reused until the setter assigns null.
                if (templOperations == null)
                {
                    List<IOperationTask> operations = new List<IOperationTask>();
                    // A row counts only if it is filled and its U_RtgCode equals SelectedRouting.
                    // For example, rows A/10, A/20 and B/10 with SelectedRouting "A" give two
                    // tasks.
                    foreach (IBillOfMaterialRoutingOperations operation in RoutingOperations.Where(p => (p as ChildBeans).IsRowFilled() && p.U_RtgCode == SelectedRouting))
                    {
                        IOperationTask op = operation as IOperationTask;
                        operations.Add(op);
                    }
                    templOperations = operations;
                }

                return templOperations;
            }
            set
            {
                // Assigning null here is how callers force the next get to rebuild from
                // RoutingOperations.
                templOperations = value;
            }
        }

        public int DocNumber { get; set; }

        public DateTime Start { get; set; }

        public DateTime Finish { get; set; }
        public IBaseTask Parent { get; set; }
        public string Guid { get; set; }
        /// <summary>
        /// Runs the cycle check and the relation rules once per qualifying routing, in routing row
        /// order. The first failure throws, so later routings are not validated.
        /// </summary>
        private void ValidateAdvancedRelationsRules()
        {
            // A new PathRetriver is created on each call, so no cycle search state carries over
            // between validations.
            IPathRetriver pathRetriver = new PathRetriver();
            // Only filled routing rows are examined. Unfilled rows are skipped even if operations
            // reference their code.
            foreach (var routing in Routings.Where(p => (p as ChildBeans).IsRowFilled()))
            {
                // Routings with no operation flagged as having relations get neither the cycle
                // check nor the relation rules.
                if (hasAdvancedvalidationsInRouting(routing.U_RtgCode))
                {
                    // SelectedRouting must be set before Operations is cleared, so the rebuilt
                    // list holds this routing's operations when FindCyclesInMOR receives this
                    // object.
                    SelectedRouting = routing.U_RtgCode;
                    Operations = null;
                    // Each cycle is a list of strings. Only the first is reported: a cycle
                    // ["10","20"] appears in the message as "10, 20".
                    List<List<string>> cycles = pathRetriver.FindCyclesInMOR(this);
                    if (cycles.Any())
                    {
                        throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_CyclesDetected", string.Join(", ", cycles.First())), this.UDOCode);
                    }

                    // Relation rules run only after the routing is known to be cycle-free.
                    ValidateAdvancedRelations(routing.U_RtgCode);
                }
            }

        }

        /// <summary>
        /// True when at least one filled row of the given routing has U_HasRelations set to Yes.
        /// </summary>
        private bool hasAdvancedvalidationsInRouting(string rtgcode)
        {
            return RoutingOperations.Any(p => p.U_RtgCode == rtgcode && p.U_HasRelations == YesNoType.Yes && (p as ChildBeans).IsRowFilled());
        }


        /// <summary>
        /// Applies the relation rules to each operation of one routing. The relations of an
        /// operation are the rows of its routing whose U_BaseLine equals its U_LineNum.
        /// </summary>
        private void ValidateAdvancedRelations(string rtgcode)
        {
            // This query filters on routing code alone, with no IsRowFilled check, unlike the
            // other row queries here.
            var operations = RoutingOperations.Where(p => p.U_RtgCode == rtgcode);
            foreach (var item in operations)
            {
                // This LINQ query is deferred, so every Any or foreach over it re-reads
                // RoutingsOperationRelation at that moment.
                var itemOperations = RoutingsOperationRelation.Where(p => p.U_RtgCode == rtgcode && p.U_BaseLine == item.U_LineNum);
                switch (item.U_RelationType)
                {
                    // These relation types need at least one relation row based on the operation.
                    // None is checked the same way and then given a default.
                    case OperationRelationType.FirstFinish:
                    case OperationRelationType.LastFinish:
                    case OperationRelationType.Overloading:
                    case OperationRelationType.None:
                        
                        if (!itemOperations.Any())
                        {
                            throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("@CT_PF_AdvRelations_NorRelationsFound", item.U_OprCode), this.UDOCode);
                        }
                        if (item.U_RelationType == OperationRelationType.None)
                        {
                            // The default is written back onto the routing operation row itself,
                            // so the change stays after validation.
                            item.U_RelationType = OperationRelationType.LastFinish;
                        }
                        break;

                    // Any relation rows based on a starting operation are removed instead of
                    // rejected.
                    case OperationRelationType.StartingOperation:
                        if (itemOperations.Any())
                        {
                            List<int> posToDel = new List<int>();
                            // Positions are collected first rather than deleted inside this loop,
                            // because deleting would change the collection the deferred query is
                            // enumerating.
                            foreach (ChildBeans operation in itemOperations)
                            {
                                posToDel.Add(operation.CurrentPos);
                            }
                            // Sorting and then reversing gives descending order, e.g. 2,5 becomes
                            // 5,2. This keeps lower positions valid even if a removal shifts the
                            // rows after it.
                            posToDel.Sort();
                            posToDel.Reverse();
                            foreach (var pos in posToDel)
                            {
                                this.RoutingsOperationRelation.DelRowAtPos(pos);
                            }
                        }
                        break;
                    // Other relation types pass unchanged.
                    default:
                        break;
                }

            }

        }

        #endregion

        #region BOM Header
        /// <summary>
        /// Each header property reads and writes the FieldDictionary entry with the same name. No
        /// checking or conversion is done in this class.
        /// </summary>
        public string Code
        {
            get
            {
                return FieldDictionary["Code"].Value;
            }
            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }
        public string Name
        {
            get
            {
                return FieldDictionary["Name"].Value;
            }
            set
            {
                FieldDictionary["Name"].Value = value;
            }
        }
        /// <summary>
        /// DocEntry, Canceled and Transfered have only getters here, so this interface cannot
        /// assign them.
        /// </summary>
        public int DocEntry
        {
            get
            {
                return FieldDictionary["DocEntry"].Value;
            }
        }
        public string Canceled
        {
            get
            {
                return FieldDictionary["Canceled"].Value;
            }
        }
        public string Transfered
        {
            get
            {
                return FieldDictionary["Transfered"].Value;
            }
        }
        public string Object
        {
            get
            {
                return FieldDictionary["Object"].Value;
            }
            set
            {
                FieldDictionary["Object"].Value = value;
            }
        }
        public int LogInst
        {
            get
            {
                return FieldDictionary["LogInst"].Value;
            }
            set
            {
                FieldDictionary["LogInst"].Value = value;
            }
        }
        public int UserSign
        {
            get
            {
                return FieldDictionary["UserSign"].Value;
            }
            set
            {
                FieldDictionary["UserSign"].Value = value;
            }
        }
        public DateTime CreateDate
        {
            get
            {
                return FieldDictionary["CreateDate"].Value;
            }
            set
            {
                FieldDictionary["CreateDate"].Value = value;
            }
        }

        /// <summary>
        /// The TimeType attribute sets CreateTime apart from CreateDate, although both are DateTime
        /// values in FieldDictionary.
        /// </summary>
        [TimeType]
        public DateTime CreateTime
        {
            get
            {
                return FieldDictionary["CreateTime"].Value;
            }
            set
            {
                FieldDictionary["CreateTime"].Value = value;
            }
        }

        public DateTime UpdateDate
        {
            get
            {
                return FieldDictionary["UpdateDate"].Value;
            }
            set
            {
                FieldDictionary["UpdateDate"].Value = value;
            }
        }
        /// <summary>
        /// UpdateTime carries the same TimeType attribute as CreateTime.
        /// </summary>
        [TimeType]
        public DateTime UpdateTime
        {
            get
            {
                return FieldDictionary["UpdateTime"].Value;
            }
            set
            {
                FieldDictionary["UpdateTime"].Value = value;
            }
        }
        public string DataSource
        {
            get
            {
                return FieldDictionary["DataSource"].Value;
            }
            set
            {
                FieldDictionary["DataSource"].Value = value;
            }
        }
        public string U_ItemCode
        {
            get
            {
                return FieldDictionary["U_ItemCode"].Value;
            }
            set
            {
                FieldDictionary["U_ItemCode"].Value = value;
            }
        }
        public string U_Description
        {
            get
            {
                return FieldDictionary["U_Description"].Value;
            }
            set
            {
                FieldDictionary["U_Description"].Value = value;
            }
        }
        public string U_InventoryUoM
        {
            get
            {
                return FieldDictionary["U_InventoryUoM"].Value;
            }
            set
            {
                FieldDictionary["U_InventoryUoM"].Value = value;
            }
        }
        public string U_Revision
        {
            get
            {
                return FieldDictionary["U_Revision"].Value;
            }
            set
            {
                FieldDictionary["U_Revision"].Value = value;
            }
        }
        public double U_Quantity
        {
            get
            {
                return FieldDictionary["U_Quantity"].Value;
            }
            set
            {
                FieldDictionary["U_Quantity"].Value = value;
            }
        }
        public double U_Factor
        {
            get
            {
                return FieldDictionary["U_Factor"].Value;
            }
            set
            {
                FieldDictionary["U_Factor"].Value = value;
            }
        }
        public string U_WhsCode
        {
            get
            {
                return FieldDictionary["U_WhsCode"].Value;
            }
            set
            {
                FieldDictionary["U_WhsCode"].Value = value;
            }
        }
        public string U_OccrCode
        {
            get
            {
                return FieldDictionary["U_OccrCode"].Value;
            }
            set
            {
                FieldDictionary["U_OccrCode"].Value = value;
            }
        }
        /// <summary>
        /// U_OcrCode through U_OcrCode5 are five separate string fields, each stored under its own
        /// key.
        /// </summary>
        public string U_OcrCode
        {
            get
            {
                return FieldDictionary["U_OcrCode"].Value;
            }
            set
            {
                FieldDictionary["U_OcrCode"].Value = value;
            }
        }
        public string U_OcrCode2
        {
            get
            {
                return FieldDictionary["U_OcrCode2"].Value;
            }
            set
            {
                FieldDictionary["U_OcrCode2"].Value = value;
            }
        }
        public string U_OcrCode3
        {
            get
            {
                return FieldDictionary["U_OcrCode3"].Value;
            }
            set
            {
                FieldDictionary["U_OcrCode3"].Value = value;
            }
        }
        public string U_OcrCode4
        {
            get
            {
                return FieldDictionary["U_OcrCode4"].Value;
            }
            set
            {
                FieldDictionary["U_OcrCode4"].Value = value;
            }
        }
        public string U_OcrCode5
        {
            get
            {
                return FieldDictionary["U_OcrCode5"].Value;
            }
            set
            {
                FieldDictionary["U_OcrCode5"].Value = value;
            }
        }
        public string U_Project
        {
            get
            {
                return FieldDictionary["U_Project"].Value;
            }
            set
            {
                FieldDictionary["U_Project"].Value = value;
            }
        }
        public string U_BpCode
        {
            get
            {
                return FieldDictionary["U_BpCode"].Value;
            }
            set
            {
                FieldDictionary["U_BpCode"].Value = value;
            }
        }
        public double U_Price
        {
            get
            {
                return FieldDictionary["U_Price"].Value;
            }
            set
            {
                FieldDictionary["U_Price"].Value = value;
            }
        }
        public string U_Browser
        {
            get
            {
                return FieldDictionary["U_Browser"].Value;
            }
            set
            {
                FieldDictionary["U_Browser"].Value = value;
            }
        }
        public int U_PriceList
        {
            get
            {
                return FieldDictionary["U_PriceList"].Value;
            }
            set
            {
                FieldDictionary["U_PriceList"].Value = value;
            }
        }
        /// <summary>
        /// Maps string keys to IDimensions objects; this declaration does not initialize it, so it
        /// starts null.
        /// </summary>
        Dictionary<string, IDimensions> dimensionsParams;
        
        #endregion BOM Header


        #region UI Override properties
        /// <summary>
        /// Starts false.
        /// </summary>
        private bool ForceEnableDisablematrixCells = false;
        #endregion

        /// <summary>
        /// Starts false. WithoutComBoBox and RunOnCloseTransaction have no initializer and default
        /// to false too.
        /// </summary>
        bool cancelUIOperations = false;
        internal bool WithoutComBoBox;
        private bool RunOnCloseTransaction;

    }
}
