/*
 * Exposes the manufacturing order's header fields as typed properties over the FieldDictionary
 * that this partial class shares with the rest of the class. Each getter looks up the entry whose
 * key matches the property name and casts its boxed Value to the declared type. Each setter writes
 * back into that same entry, so the dictionary is the only store and nothing is cached here.
 * Attributes on some properties give defaults, integer-to-code pairs and time markers for the DI
 * attribute layer to read. A getter works only when its entry already holds a value of the type it
 * casts to.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.MRP;
using CylaLia.ProcessForce.API.Documents.Resource;
using CylaLia.ProcessForce.API.Documents.Routing;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.Scheduling.Task;
using DI = CylaLia.Core.DI;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder, IManufacturingOrderTask, IDoc
    {
        #region Properties

        /// <summary>
        /// Object, Transfered and Status have getters only, so these properties cannot change them;
        /// only a direct write to FieldDictionary can.
        /// </summary>
        public string Object { get { return (string)FieldDictionary["Object"].Value; } }
        /// <summary>
        /// Value-type getters like this one unbox, so a null Value throws NullReferenceException
        /// and a Value of another type throws InvalidCastException, while a string getter simply
        /// returns null.
        /// </summary>
        public int LogInst { get { return (int)FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        public int UserSign { get { return (int)FieldDictionary["UserSign"].Value; } set { FieldDictionary["UserSign"].Value = value; } }
        public string Transfered { get { return (string)FieldDictionary["Transfered"].Value; } }
        public string Status { get { return (string)FieldDictionary["Status"].Value; } }
        /// <summary>
        /// CreateDate and CreateTime are kept as two separate DateTime entries, and only the time
        /// half carries the TimeType attribute; the update pair and the planned start and end pairs
        /// split the same way.
        /// </summary>
        public DateTime CreateDate { get { return (DateTime)FieldDictionary["CreateDate"].Value; } set { FieldDictionary["CreateDate"].Value = value; } }
        [DI.Attributes.TimeType]
        public DateTime CreateTime { get { return (DateTime)FieldDictionary["CreateTime"].Value; } set { FieldDictionary["CreateTime"].Value = value; } }
        public DateTime UpdateDate { get { return (DateTime)FieldDictionary["UpdateDate"].Value; } set { FieldDictionary["UpdateDate"].Value = value; } }
        [DI.Attributes.TimeType]
        public DateTime UpdateTime { get { return (DateTime)FieldDictionary["UpdateTime"].Value; } set { FieldDictionary["UpdateTime"].Value = value; } }
        public string DataSource { get { return (string)FieldDictionary["DataSource"].Value; } set { FieldDictionary["DataSource"].Value = value; } }
        public string U_ItemCode { get { return (string)FieldDictionary["U_ItemCode"].Value; } set { FieldDictionary["U_ItemCode"].Value = value; } }
        public string U_Description { get { return (string)FieldDictionary["U_Description"].Value; } set { FieldDictionary["U_Description"].Value = value; } }
        /// <summary>
        /// EnumType holds integer values and string codes as parallel arrays, pairing 1 with "NS"
        /// through 6 with "CL", and DefaultValue names NotScheduled. The getter unboxes straight to
        /// ManufacturingOrderStatus, which works only if the entry holds this enum or a boxed value
        /// of its exact underlying type.
        /// </summary>
        [System.ComponentModel.DefaultValue(ManufacturingOrderStatus.NotScheduled)]
        [DI.Attributes.EnumType(new int[] { 1, 2, 3, 4, 5, 6 }, new string[] { "NS", "SC", "RL", "ST", "FI", "CL" }, 1)]
        public ManufacturingOrderStatus U_Status { get { return (ManufacturingOrderStatus)FieldDictionary["U_Status"].Value; } set { FieldDictionary["U_Status"].Value = value; } }
        public string U_Revision { get { return (string)FieldDictionary["U_Revision"].Value; } set { FieldDictionary["U_Revision"].Value = value; } }
        public string U_RevisionName { get { return (string)FieldDictionary["U_RevisionName"].Value; } set { FieldDictionary["U_RevisionName"].Value = value; } }
        /// <summary>
        /// The same parallel-array pattern with two pairs, 1 with "I" and 2 with "E", and Internal
        /// as the default.
        /// </summary>
        [System.ComponentModel.DefaultValue(ProductionType.Internal)]
        [DI.Attributes.EnumType(new int[] { 1, 2 }, new string[] { "I", "E" }, 1)]
        public ProductionType U_ProdType { get { return (ProductionType)FieldDictionary["U_ProdType"].Value; } set { FieldDictionary["U_ProdType"].Value = value; } }
        /// <summary>
        /// The quantity getters need a boxed double, so a stored int or decimal fails the cast
        /// instead of being converted.
        /// </summary>
        public double U_Quantity { get { return (double)FieldDictionary["U_Quantity"].Value; } set { FieldDictionary["U_Quantity"].Value = value; } }
        public double U_ActualQty { get { return (double)FieldDictionary["U_ActualQty"].Value; } set { FieldDictionary["U_ActualQty"].Value = value; } }
        public string U_InventoryUoM { get { return (string)FieldDictionary["U_InventoryUoM"].Value; } set { FieldDictionary["U_InventoryUoM"].Value = value; } }
        /// <summary>
        /// The required date and time are stored apart, and no property here combines them into one
        /// moment; a caller that needs one must join the two values itself.
        /// </summary>
        public DateTime U_RequiredDate { get { return (DateTime)FieldDictionary["U_RequiredDate"].Value; } set { FieldDictionary["U_RequiredDate"].Value = value; } }
        public DateTime U_RequiredTime { get { return (DateTime)FieldDictionary["U_RequiredTime"].Value; } set { FieldDictionary["U_RequiredTime"].Value = value; } }
        public DateTime U_PlannedStartDate { get { return (DateTime)FieldDictionary["U_PlannedStartDate"].Value; } set { FieldDictionary["U_PlannedStartDate"].Value = value; } }
        public DateTime U_PlannedEndDate { get { return (DateTime)FieldDictionary["U_PlannedEndDate"].Value; } set { FieldDictionary["U_PlannedEndDate"].Value = value; } }
        [DI.Attributes.TimeType]
        public DateTime U_PlannedStartTime { get { return (DateTime)FieldDictionary["U_PlannedStartTime"].Value; } set { FieldDictionary["U_PlannedStartTime"].Value = value; } }
        [DI.Attributes.TimeType]
        public DateTime U_PlannedEndTime { get { return (DateTime)FieldDictionary["U_PlannedEndTime"].Value; } set { FieldDictionary["U_PlannedEndTime"].Value = value; } }
        /// <summary>
        /// DefaultValue gives a priority of 1, and nothing in this setter checks the range of the
        /// value it stores.
        /// </summary>
        [System.ComponentModel.DefaultValue(1)]
        public int U_Priority { get { return (int)FieldDictionary["U_Priority"].Value; } set { FieldDictionary["U_Priority"].Value = value; } }
        /// <summary>
        /// Unlike the status and production type lists, this value list starts at 0, pairing 0 with
        /// "Backward" and 1 with "Forward", and Forward is the default.
        /// </summary>
        [System.ComponentModel.DefaultValue(PF_MORSchedulingMthd.Forward)]
        [DI.Attributes.EnumType(new int[] { 0, 1 }, new string[] { "Backward", "Forward" }, 1)]
        public PF_MORSchedulingMthd U_SchedulingMtd { get { return (PF_MORSchedulingMthd)FieldDictionary["U_SchedulingMtd"].Value; } set { FieldDictionary["U_SchedulingMtd"].Value = value; } }
        public string U_Warehouse { get { return (string)FieldDictionary["U_Warehouse"].Value; } set { FieldDictionary["U_Warehouse"].Value = value; } }
        /// <summary>
        /// The factor is read and written without checks, so a zero or negative value passes
        /// through unchanged.
        /// </summary>
        public double U_Factor { get { return (double)FieldDictionary["U_Factor"].Value; } set { FieldDictionary["U_Factor"].Value = value; } }
        public string U_BOMCode { get { return (string)FieldDictionary["U_BOMCode"].Value; } set { FieldDictionary["U_BOMCode"].Value = value; } }
        public string U_RtgCode { get { return (string)FieldDictionary["U_RtgCode"].Value; } set { FieldDictionary["U_RtgCode"].Value = value; } }
        public string U_RtgName { get { return (string)FieldDictionary["U_RtgName"].Value; } set { FieldDictionary["U_RtgName"].Value = value; } }
        /// <summary>
        /// The five OcrCode entries are independent strings, and no rule here ties one to another.
        /// </summary>
        public string U_OcrCode { get { return (string)FieldDictionary["U_OcrCode"].Value; } set { FieldDictionary["U_OcrCode"].Value = value; } }
        public string U_OcrCode2 { get { return (string)FieldDictionary["U_OcrCode2"].Value; } set { FieldDictionary["U_OcrCode2"].Value = value; } }
        public string U_OcrCode3 { get { return (string)FieldDictionary["U_OcrCode3"].Value; } set { FieldDictionary["U_OcrCode3"].Value = value; } }
        public string U_OcrCode4 { get { return (string)FieldDictionary["U_OcrCode4"].Value; } set { FieldDictionary["U_OcrCode4"].Value = value; } }
        public string U_OcrCode5 { get { return (string)FieldDictionary["U_OcrCode5"].Value; } set { FieldDictionary["U_OcrCode5"].Value = value; } }
        public string U_Project { get { return (string)FieldDictionary["U_Project"].Value; } set { FieldDictionary["U_Project"].Value = value; } }
        #endregion Properties
    }
}
