/*
 * Exposes a manufacturing order's routing operation row as a scheduling task, so a scheduler can
 * walk the order's operations as a graph. Both neighbour lists are computed from the owning order
 * obtained through BaseUdo. Successors are recomputed on every read, while predecessors are built
 * once and cached in a field. Resource rows of the order become the operation's child tasks, and
 * the start and finish times are assembled from separate date and time fields. The remaining
 * properties read and write columns of the row through FieldDictionary by column name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;

using CylaLia.ProcessForce.API.Core;
using System.ComponentModel;
using CylaLia.Core.DI.Attributes;

using CylaLia.ProcessForce.API.Enumerators;
using System.Xml.Serialization;
using PostSharp.Patterns;
using CylaLia.ProcessForce.API.Diagnostics;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.Scheduling.Task.Realtions;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    [PostSharp.Patterns.Diagnostics.Log]
    internal partial class ManufacturingOrderRoutingOperations : ChildBeans, IManufacturingOrderRoutingOperations
    {
        /// <summary>
        /// Predecessor list built on the first read of Predacessors; later reads return this same
        /// list, so changes to the order's relations or operations after that read are not seen
        /// through it.
        /// </summary>
        private List<IOperationTask> _templPredacessords;

        #region CylaLia.ProcessForce.Scheduling.Task.IBaseTask

        public TaskState TaskState { get; set; }

        /// <summary>
        /// For an operation code "CUT" with sequence 20 this yields "CUT (20)".
        /// </summary>
        public string TextInfo { get { return String.Format("{0} ({1})", U_OprCode,U_OprSequence); } }

        /// <summary>
        /// Successors come from two sources and are not de-duplicated: explicit relation rows that
        /// name this operation as their predecessor line, and operations that overlay onto this
        /// one.
        /// </summary>
        public List<IOperationTask> Sucessors
        {
            get
            {
                List<IOperationTask> ret = new List<IOperationTask>();

                var MOR = BaseUdo as IManufacturingOrder;

                // A relation row points from its U_POprLine (predecessor) to its U_BaseLine (the
                // dependent operation), so rows whose predecessor is this line identify successors
                // by their base line.
                foreach (var item in MOR.RoutingOperationRelations.Where(p => p.IsRowFilled() && p.U_POprLine == this.U_LineNum))
                {
                    // Relations whose base line matches no operation are skipped; unlike in
                    // Predacessors, the operation row itself is not checked with IsRowFilled here.
                    var ht = MOR.RoutingOperations.FirstOrDefault(p => p.U_LineNum == item.U_BaseLine);
                    if (ht != null)
                    {
                        ret.Add(ht as IOperationTask);
                    }
                }

                // Operations whose overlay id equals this line number are added as successors,
                // again without an IsRowFilled check.
                foreach (var item in MOR.RoutingOperations.Where(p => p.U_OprOverlayId == this.U_LineNum))
                {
                    ret.Add(item as IOperationTask);
                }

                return ret;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public RelationType RelationType
        {
            get
            {
                // Maps the order's relation type onto the scheduler's relation type. None,
                // StartingOperation and any other value become Standard.
                switch (U_RelationType)
                {
                    case OperationRelationType.FirstFinish:
                        return RelationType.FirstFinish;
                    case OperationRelationType.LastFinish:
                        return RelationType.LastFinish;
                    case OperationRelationType.Overloading:
                        return RelationType.Overload;
                    case OperationRelationType.None:
                    default:
                        return RelationType.Standard;

                }
            }
        }

        public List<IOperationTask> Predacessors
        {
            get
            {
                // Null means the list has not been built yet; an empty result is cached too, so an
                // operation without predecessors is not recomputed on later reads.
                if (_templPredacessords == null)
                {
                    var MOR = BaseUdo as IManufacturingOrder;
                    List<IOperationTask> ret = new List<IOperationTask>();

                    // Starting operations always get an empty predecessor list, whatever relations
                    // or overlays they carry.
                    if (U_RelationType != OperationRelationType.StartingOperation)
                    {
                        if (U_HasRelations == YesNoType.Yes)
                        {

                            // With explicit relations the predecessors are the operations named by
                            // U_POprLine in every filled relation row whose base line is this
                            // operation; relations that point to unfilled or missing rows are
                            // dropped.
                            foreach (var item in MOR.RoutingOperationRelations.Where(p => p.IsRowFilled() && p.U_BaseLine == U_LineNum))
                            {
                                var ht = MOR.RoutingOperations.FirstOrDefault(p => p.IsRowFilled() && p.U_LineNum == item.U_POprLine);
                                if (ht != null)
                                {
                                    ret.Add(ht as IOperationTask);
                                }
                            }
                        }
                        else if (U_OprOverlayId > 0 && !String.IsNullOrEmpty(U_OprOverlayCode))
                        {

                            // Without relations, an operation that overlays another takes that
                            // operation as its only predecessor, but only when the overlay id is
                            // positive and the overlay code is non-empty.
                            var ht = MOR.RoutingOperations.FirstOrDefault(p => p.IsRowFilled() && p.U_LineNum==U_OprOverlayId);
                            if (ht != null)
                            {
                                ret.Add(ht as IOperationTask);
                            }
                        }
                        else
                        {
                            // Otherwise the predecessor is the filled operation with the highest
                            // sequence below this one: with sequences 10, 20 and 30, operation 30
                            // gets operation 20, and operation 10 gets none.
                            var filler = MOR.RoutingOperations.Where(p => p.IsRowFilled() && p.U_OprSequence < U_OprSequence);
                            if (filler.Any())
                            {
                                var seq = filler.Max(p => p.U_OprSequence);

                                // When several filled rows share that sequence, only the first in
                                // row order is taken.
                                var ht = MOR.RoutingOperations.FirstOrDefault(p => p.IsRowFilled() && p.U_OprSequence == seq);
                                if (ht != null)
                                {
                                    ret.Add(ht as IOperationTask);
                                }
                            }
                        }
                    }

                    _templPredacessords = ret;

                }
                return _templPredacessords;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        List<IResourceTask> IOperationTask.Childs
        {
            get
            {
                // Child resources are the filled resource rows whose routing operation code equals
                // this operation's U_RtgOprCode.
                return MOR.RoutingOperationResources.Where(P => P.IsRowFilled() && P.U_RtgOprCode == U_RtgOprCode)
                    .Select(p => p as IResourceTask).ToList();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public IManufacturingOrderTask ManufacturingOrder
        {
            get
            {
                return BaseUdo as IManufacturingOrderTask;
            }
        }

        public int DocNumber
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public DateTime Start
        {
            get
            {
                // Combines the stored start date and start time fields through GetDateTime.
                return GetDateTime(U_OperStartDate, U_OperStartTime);
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public DateTime Finish
        {
            get
            {
                return GetDateTime(U_OperEndDate, U_OperEndTime);
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        public IBaseTask Parent
        {
            get
            {
                // Returns null when MOR is null, otherwise MOR viewed as a base task.
                if (MOR == null)
                    return null;
                else
                    return MOR as IBaseTask;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public List<IOperationTask> GetPossiblePredacessors()
        {
            throw new NotImplementedException();
        }

        public bool CanMove()
        {
            // Operations are reported as movable unconditionally.
            return true;
        }
        #endregion

        public string PhantomBomCode { get; set; }

        public int DocEntry
        {
            // This column is read-only through this property and comes straight from the row's
            // field dictionary.
            get { return FieldDictionary["DocEntry"].Value; }
        }

        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
        }

        public int VisOrder
        {
            get { return FieldDictionary["VisOrder"].Value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
        }

        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        [KeyProperty("U_ItemCode")]
        public string U_MorCode
        {
            get { return FieldDictionary["U_MorCode"].Value; }
        }

        [KeyProperty("U_Revision")]
        public string U_RevCode
        {
            get { return FieldDictionary["U_RevCode"].Value; }
        }

        [KeyProperty("U_RtgCode")]
        public string U_RtgCode
        {
            get { return FieldDictionary["U_RtgCode"].Value; }
            set { FieldDictionary["U_RtgCode"].Value = value; }
        }

        public int U_RtgOprCode
        {
            get { return FieldDictionary["U_RtgOprCode"].Value; }
            set { FieldDictionary["U_RtgOprCode"].Value = value; }
        }

        public string U_OprCode
        {
            get { return FieldDictionary["U_OprCode"].Value; }
            set { FieldDictionary["U_OprCode"].Value = value; }
        }

        public int U_QCTestDocEntry
        {
            get { return FieldDictionary["U_QCTestDocEntry"].Value; }
            set { FieldDictionary["U_QCTestDocEntry"].Value = value; }
        }

        public string U_TestProtocolNo
        {
            get { return FieldDictionary["U_TestProtocolNo"].Value; }
            set { FieldDictionary["U_TestProtocolNo"].Value = value; }
        }

        /// <summary>
        /// Maps the YesNoType values 1 and 2 to the stored strings "Y" and "N"; the property
        /// defaults to No.
        /// </summary>
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        [DefaultValue(YesNoType.No)]
        public YesNoType U_QCActive
        {
            get { return FieldDictionary["U_QCActive"].Value; }
            set { FieldDictionary["U_QCActive"].Value = value; }
        }

        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        [DefaultValue(YesNoType.No)]
        public YesNoType U_Rounding
        {
            get { return FieldDictionary["U_Rounding"].Value; }
            set { FieldDictionary["U_Rounding"].Value = value; }
        }
    }

}
