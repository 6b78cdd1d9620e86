/*
 * Defines three exception types for manufacturing-order errors, a child-row bean for operation run
 * and setup times, and a set of order status codes. The bean reads and writes every property
 * through FieldDictionary, keyed by the column name. The same object acts as a collection of these
 * rows: enumerating it yields IManufacturingOrderOperationTimes items from a ChildBeansEnum built
 * over this instance.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    /// <summary>
    /// Each exception passes its message together with the fixed "CT_PF_ManufacOrd" string to
    /// UDOException. The three types differ only in name and access: RunTimeIsZeroException is
    /// public, and the other two are internal.
    /// </summary>
    class Capacity_Run_Time_Exception : UDOException
    {
        public Capacity_Run_Time_Exception(string message) : base(message, "CT_PF_ManufacOrd") { }
    }
    class CycleCapacityIsZeroException : UDOException
    {
        public CycleCapacityIsZeroException(string message) : base(message, "CT_PF_ManufacOrd") { }
    }
    public class RunTimeIsZeroException : UDOException
    {
        public RunTimeIsZeroException(string message) : base(message, "CT_PF_ManufacOrd") { }
    }

    class ManufacturingOrderOperationTimes : ChildBeans, IManufacturingOrderOperationTimes, IUDOChildBean, IEnumerable<IManufacturingOrderOperationTimes>
    {
        /// <summary>
        /// DocEntry, LineId, VisOrder and Object are read-only here. LogInst and the U_ fields
        /// below also have setters.
        /// </summary>
        public int DocEntry => FieldDictionary["DocEntry"].Value;
        public int LineId => FieldDictionary["LineId"].Value;
        public int VisOrder => FieldDictionary["VisOrder"].Value;
        public string Object => FieldDictionary["Object"].Value;
        public int LogInst { get => FieldDictionary["LogInst"].Value; set => FieldDictionary["LogInst"].Value = value; }
        /// <summary>
        /// Run time and setup time each have three fields: actual, remaining and percent complete.
        /// Each setter only stores its own value, so nothing here recomputes the related fields.
        /// </summary>
        public double U_ActualRunTime { get => FieldDictionary["U_ActualRunTime"].Value; set => FieldDictionary["U_ActualRunTime"].Value = value; }
        public double U_remainingRTime { get => FieldDictionary["U_remainingRTime"].Value; set => FieldDictionary["U_remainingRTime"].Value = value; }
        public double U_PercRTComplete { get => FieldDictionary["U_PercRTComplete"].Value; set => FieldDictionary["U_PercRTComplete"].Value = value; }
        public double U_ActualSetpTime { get => FieldDictionary["U_ActualSetpTime"].Value; set => FieldDictionary["U_ActualSetpTime"].Value = value; }
        public double U_RemainingSTime { get => FieldDictionary["U_RemainingSTime"].Value; set => FieldDictionary["U_RemainingSTime"].Value = value; }
        public double U_PercSTComplete { get => FieldDictionary["U_PercSTComplete"].Value; set => FieldDictionary["U_PercSTComplete"].Value = value; }
        public string U_Dimension1 { get => FieldDictionary["U_Dimension1"].Value; set => FieldDictionary["U_Dimension1"].Value = value; }
        public string U_Dimension2 { get => FieldDictionary["U_Dimension2"].Value; set => FieldDictionary["U_Dimension2"].Value = value; }
        public string U_Dimension3 { get => FieldDictionary["U_Dimension3"].Value; set => FieldDictionary["U_Dimension3"].Value = value; }
        public string U_Dimension4 { get => FieldDictionary["U_Dimension4"].Value; set => FieldDictionary["U_Dimension4"].Value = value; }
        public string U_Dimension5 { get => FieldDictionary["U_Dimension5"].Value; set => FieldDictionary["U_Dimension5"].Value = value; }
        public string U_Project { get => FieldDictionary["U_Project"].Value; set => FieldDictionary["U_Project"].Value = value; }

        /// <summary>
        /// All three constructors pass their arguments straight to ChildBeans without any added
        /// setup.
        /// </summary>
        public ManufacturingOrderOperationTimes(bool master) : base(master) { }

        public ManufacturingOrderOperationTimes(bool master, IUDOBean udo) : base(master, udo) { }

        public ManufacturingOrderOperationTimes(ChildBeans childBeans) : base(childBeans) { }


        /// <summary>
        /// InitChild only calls the base implementation.
        /// </summary>
        public override void InitChild()
        {
            base.InitChild();
        }

        public IEnumerator<IManufacturingOrderOperationTimes> GetEnumerator()
        {
            return new ChildBeansEnum<IManufacturingOrderOperationTimes>(this);
        }

        /// <summary>
        /// The non-generic enumerator delegates to the generic one, so foreach over either
        /// interface walks the same ChildBeansEnum sequence.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
    /// <summary>
    /// Status values are stored as two-letter codes, so a stored status should be compared against
    /// these constants.
    /// </summary>
    class ManufacturingOrderStatusString
    {
        public const string NotScheduled = "NS";
        public const string Scheduled = "SC";
        public const string Released = "RL";
        public const string Started = "ST";
        public const string Finished = "FI";
        public const string Closed = "CL";
    }
}
