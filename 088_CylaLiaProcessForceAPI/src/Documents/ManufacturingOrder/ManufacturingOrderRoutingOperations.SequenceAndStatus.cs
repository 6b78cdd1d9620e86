/*
 * Holds the columns of one routing operation row on a manufacturing order. Each U_ property reads
 * and writes its own key in the inherited FieldDictionary, and the getter casts the stored object
 * to the property's type, so the value must already be stored as exactly that type. The attributes
 * tag how a field is treated: EnumType pairs enum numbers with short codes, and TimeType and
 * TimeSpanType mark time values. Clean walks the graph of linked operations, and a per-instance
 * flag stops it from looping on cycles.
 */
namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    using Core;
    using CylaLia.Core.DI.Database;
    using System;
    using Enumerators;
    using CylaLia.Core.DI.Attributes;
    using CylaLia.ProcessForce.API.Exceptions;
    using CylaLia.ProcessForce.Scheduling.Task;
    using System.Collections.Generic;
    using System.ComponentModel;
    using CylaLia.ProcessForce.API.Common.RoutingOperationRelations;

    internal partial class ManufacturingOrderRoutingOperations : ChildBeans, IManufacturingOrderRoutingOperations, IOperationTask
    {

        /// <summary>
        /// EnumType pairs the enum numbers 1 and 2 with the codes "Y" and "N" in that order, and
        /// DefaultValue names No.
        /// </summary>
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        [DefaultValue(YesNoType.No)]
        public YesNoType U_ForceExecOrder { get { return (YesNoType)this.FieldDictionary["U_ForceExecOrder"].Value; } set { this.FieldDictionary["U_ForceExecOrder"].Value = value; } }
        /// <summary>
        /// Each getter unboxes, so a null entry or a value boxed as another numeric type, such as a
        /// long here, throws instead of converting.
        /// </summary>
        public int U_OprSequence { get { return (int)this.FieldDictionary["U_OprSequence"].Value; } set { this.FieldDictionary["U_OprSequence"].Value = value; } }
        public int U_OprOverlayId { get { return (int)this.FieldDictionary["U_OprOverlayId"].Value; } set { this.FieldDictionary["U_OprOverlayId"].Value = value; } }
        public string U_OprOverlayCode { get { return (string)this.FieldDictionary["U_OprOverlayCode"].Value; } set { this.FieldDictionary["U_OprOverlayCode"].Value = value; } }
        public double U_OprOverlayQty { get { return (double)this.FieldDictionary["U_OprOverlayQty"].Value; } set { this.FieldDictionary["U_OprOverlayQty"].Value = value; } }
        public string U_Remarks { get { return (string)this.FieldDictionary["U_Remarks"].Value; } set { this.FieldDictionary["U_Remarks"].Value = value; } }
        public int U_BaseLine { get { return (int)this.FieldDictionary["U_BaseLine"].Value; } set { this.FieldDictionary["U_BaseLine"].Value = value; } }


        /// <summary>
        /// The four status numbers map to the four codes in order, so 2 is stored as "ST".
        /// </summary>
        [EnumType(new int[] { 1, 2, 3, 4 }, new string[] { "NS", "ST", "HO", "FI" }, 1)]
        public PFOperationStatus U_Status { get { return (PFOperationStatus)FieldDictionary["U_Status"].Value; } set { this.FieldDictionary["U_Status"].Value = value; } }

        /// <summary>
        /// Start and end are each split into a TimeType property and a plain date property, and all
        /// four are typed DateTime.
        /// </summary>
        [TimeType]
        public DateTime U_OperStartTime { get { return (DateTime)FieldDictionary["U_OperStartTime"].Value; } set { FieldDictionary["U_OperStartTime"].Value = value; } }

        [TimeType]
        public DateTime U_OperEndTime { get { return (DateTime)FieldDictionary["U_OperEndTime"].Value; } set { FieldDictionary["U_OperEndTime"].Value = value; } }

        public DateTime U_OperStartDate { get { return (DateTime)FieldDictionary["U_OperStartDate"].Value; } set { FieldDictionary["U_OperStartDate"].Value = value; } }

        public DateTime U_OperEndDate { get { return (DateTime)FieldDictionary["U_OperEndDate"].Value; } set { FieldDictionary["U_OperEndDate"].Value = value; } }

        /// <summary>
        /// Despite the name, this holds a TimeSpan, and the stored object must be a boxed TimeSpan
        /// for the cast to succeed.
        /// </summary>
        [TimeSpanType]
        public TimeSpan U_TotalSeconds { get { return (TimeSpan)FieldDictionary["U_TotalSeconds"].Value; } set { FieldDictionary["U_TotalSeconds"].Value = value; } }

        /// <summary>
        /// Origin numbers 1 to 3 map to "BOM", "Phantom" and "BOMPhantom".
        /// </summary>
        [EnumType(new int[] { 1, 2, 3 }, new string[] { "BOM", "Phantom", "BOMPhantom" }, 1)]
        public ItemOriginType U_Origin { get { return (ItemOriginType)FieldDictionary["U_Origin"].Value; } set { FieldDictionary["U_Origin"].Value = value; } }


        public string U_BaseMorCode { get { return (string)FieldDictionary["U_BaseMorCode"].Value; } set { FieldDictionary["U_BaseMorCode"].Value = value; } }


        public string U_BaseRevCode { get { return (string)FieldDictionary["U_BaseRevCode"].Value; } set { FieldDictionary["U_BaseRevCode"].Value = value; } }


        public string U_BaseRtgCode { get { return (string)FieldDictionary["U_BaseRtgCode"].Value; } set { FieldDictionary["U_BaseRtgCode"].Value = value; } }

        public int U_BaseRtgOprCode { get { return (int)FieldDictionary["U_BaseRtgOprCode"].Value; } set { FieldDictionary["U_BaseRtgOprCode"].Value = value; } }

        public double U_Result { get { return (double)FieldDictionary["U_Result"].Value; } set { FieldDictionary["U_Result"].Value = value; } }

        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        [DefaultValue(YesNoType.No)]
        public YesNoType U_IgnoreYield { get { return (YesNoType)this.FieldDictionary["U_IgnoreYield"].Value; } set { this.FieldDictionary["U_IgnoreYield"].Value = value; } }

        /// <summary>
        /// Five relation codes for numbers 1 to 5, and the default is None.
        /// </summary>
        [DefaultValue(OperationRelationType.None)]
        [EnumType(new int[] { 1, 2, 3, 4, 5 }, new string[] { "NO", "LF", "FF", "SO", "OV" }, 1)]
        public OperationRelationType U_RelationType { get { return (OperationRelationType)this.FieldDictionary["U_RelationType"].Value; } set { this.FieldDictionary["U_RelationType"].Value = value; } }
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_HasRelations { get { return (YesNoType)this.FieldDictionary["U_HasRelations"].Value; } set { this.FieldDictionary["U_HasRelations"].Value = value; } }

        /// <summary>
        /// Reentrancy guard for Clean, scoped to this instance. It is reset in finally, so a failed
        /// Clean does not block later calls.
        /// </summary>
        private bool _isCleaning;

        /// <summary>
        /// Drops this operation's links to template predecessors, predecessors and successors. With
        /// recurrentlyAll set, each linked task is cleaned first, and in turn its own links; a task
        /// reached again while it is being cleaned is skipped.
        /// Returns false if any step throws.
        /// </summary>
        public bool Clean(bool recurrentlyAll = false)
        {
            // Only the catch below sets this to false. Child Clean calls have their results
            // ignored, so a child that reports false does not change this value.
            bool isCleanFinished = true;

            // Breaks cycles: if A links to B and B links back to A, B's call into A returns true
            // at once and the walk ends.
            if (_isCleaning) return true;
            _isCleaning = true;
            try
            {
                // The linked tasks have to be visited before the cache is set to null below,
                // because the loops read it.
                if (recurrentlyAll)
                {
                    // Only the template cache is set to null afterwards; Predacessors and
                    // Sucessors are walked but not cleared here.
                    foreach (var prTask in _templPredacessords)
                        prTask.Clean(recurrentlyAll);

                    foreach (var pdTask in Predacessors)
                        pdTask.Clean(recurrentlyAll);

                    foreach (var scTask in Sucessors)
                        scTask.Clean(recurrentlyAll);
                }

                // Reached only if every loop above completed; after a throw this task keeps its
                // cached predecessors. Once the cache is null, a later recursive Clean on this
                // task, for example when it is reached a second time through another link, throws
                // inside foreach and so returns false.
                _templPredacessords = null;
            }
            catch (Exception)
            {
                // Any exception is absorbed here, including a NullReferenceException from a null
                // list or a null linked task, and the caller sees only false.
                isCleanFinished = false;
            }
            finally
            {
                _isCleaning = false;
            }

            // True when no exception occurred, or when the call re-entered while this task was
            // already being cleaned.
            return isCleanFinished;

        }

        /// <summary>
        /// A plain auto-property that is not kept in FieldDictionary, unlike the U_ fields. It
        /// lives only on this object, and Clean does not touch it.
        /// </summary>
        public List<ResourceAlternative> AllAlternatives { get; set; }
    }
}
