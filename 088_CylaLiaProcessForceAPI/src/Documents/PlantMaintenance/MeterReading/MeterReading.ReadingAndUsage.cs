/*
 * Holds the meter reading's form editability rules and its typed field accessors.
 * UISetFormControls freezes the SAP Business One form and looks up its items by ID. It derives
 * mvb_True or mvb_False flags from U_Done, U_Status, U_CreatedFromType, U_IsCorrection and the
 * form mode, and applies each flag as the item's ama_Editable attribute. The finally block
 * unfreezes the form and releases every COM wrapper it fetched. Each property reads or writes one
 * FieldDictionary entry by field name and casts the stored object. Properties with only a getter
 * expose values that cannot be assigned through this class.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading
{

    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
    using CylaLia.ProcessForce.API.Enumerators;
    using SAPbouiCOM;

    internal partial class MeterReading : UDOBean, IMeterReading
    {
        #region Properties

        internal static void UISetFormControls(Form form, IMeterReading udo)
        {
            // Freezing stops repainting while many attributes change; the matching Freeze(false)
            // sits in finally so an exception cannot leave the form frozen.
            form.Freeze(true);
            Items items = form.Items;
            SAPbouiCOM.Item _EntTypeCmb = items.Item("EntTypeCmb");
            SAPbouiCOM.Item _MainOrdTbx = items.Item("MainOrdTbx");
            SAPbouiCOM.Item _NumOfTuTbx = items.Item("NumOfTuTbx");
            SAPbouiCOM.Item _PhsMetTbx = items.Item("PhsMetTbx");
            SAPbouiCOM.Item _MeterCmb = items.Item("MeterCmb");
            SAPbouiCOM.Item _MetTypeTbx = items.Item("MetTypeTbx");
            SAPbouiCOM.Item _StatusCmb = items.Item("StatusCmb");
            SAPbouiCOM.Item _ValueTbx = items.Item("ValueTbx");
            SAPbouiCOM.Item _FindingCmb = items.Item("FindingCmb");
            SAPbouiCOM.Item _DateTbx = items.Item("DateTbx");
            SAPbouiCOM.Item _TimeTbx = items.Item("TimeTbx");
            SAPbouiCOM.Item _FollowCbx = items.Item("FollowCbx");
            SAPbouiCOM.Item _NotesMO = null;
            SAPbouiCOM.Item _TempMO = items.Item("TempMOTbx");
            SAPbouiCOM.Item _MoStsCmb = items.Item("MoStsCmb");
            SAPbouiCOM.Item _MoPrtyCmb = items.Item("MoPrtyCmb");
            SAPbouiCOM.Item _MemoTbx = items.Item("MemoTbx");
            SAPbouiCOM.Item _CalcBtn = items.Item("CalcBtn");
            SAPbouiCOM.Item _PrpgtBtn = items.Item("PrpgtBtn");
            SAPbouiCOM.Item _CloseBtn = items.Item("CloseBtn");
            SAPbouiCOM.Item _CancelBtn = items.Item("CancelBtn");

            try
            {
                // The reading value is editable only while the reading is not done and its status
                // is Started or Calculated; for example, Done = No with status Propagated gives
                // mvb_False.
                var aa = udo.U_Done == YesNoType.No && (udo.U_Status == MeterReadingStatus.Started || udo.U_Status == MeterReadingStatus.Calculated) ? BoModeVisualBehavior.mvb_True : BoModeVisualBehavior.mvb_False;
                // Depends on U_Done alone, so the finding, date, time, follow-up and order detail
                // fields stay editable at every status until the reading is done.
                var a = udo.U_Done == YesNoType.No ? BoModeVisualBehavior.mvb_True : BoModeVisualBehavior.mvb_False;
                // Same condition as the reading value, so Calculate is available while the value
                // can still change, including recalculating after a Calculated status.
                var c = udo.U_Done == YesNoType.No && (udo.U_Status == MeterReadingStatus.Started || udo.U_Status == MeterReadingStatus.Calculated) ? BoModeVisualBehavior.mvb_True : BoModeVisualBehavior.mvb_False;
                // Close is offered only once the status has reached Propagated.
                var d = udo.U_Done == YesNoType.No && (udo.U_Status == MeterReadingStatus.Propagated) ? BoModeVisualBehavior.mvb_True : BoModeVisualBehavior.mvb_False;
                // Propagate is offered only in Calculated, so the buttons step the reading through
                // Calculate, then Propagate, then Close.
                var g = udo.U_Done == YesNoType.No && (udo.U_Status == MeterReadingStatus.Calculated) ? BoModeVisualBehavior.mvb_True : BoModeVisualBehavior.mvb_False;
                // Cancel needs the Started-or-Calculated condition and also a form not in add
                // mode, so a reading still being added cannot be cancelled from this button.
                var f = form.Mode != BoFormMode.fm_ADD_MODE && udo.U_Done == YesNoType.No && (udo.U_Status == MeterReadingStatus.Started || udo.U_Status == MeterReadingStatus.Calculated) ? BoModeVisualBehavior.mvb_True : BoModeVisualBehavior.mvb_False;


                // The mode argument -1 applies the behaviour to every form mode, so the choice
                // depends only on the document state computed above.
                _ValueTbx.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1,
                    aa);
                _FindingCmb.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1,
                    a);
                _DateTbx.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1,
                    a);
                _TimeTbx.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1,
                   a);
                _FollowCbx.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1,
                    a);

                _TempMO.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1,
                    a);
                _MoStsCmb.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1,
                    a);
                _MoPrtyCmb.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1,
                    a);
                _MemoTbx.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1,
                    a);
                _CalcBtn.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1,
                    c);
                _PrpgtBtn.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1,
                    g);
                _CloseBtn.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1,
                    d);
                _CancelBtn.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1,
                    f);

                // The next flags lock fields according to where the reading was created,
                // independent of its status.
                var isOrderCheckpoint = udo.U_CreatedFromType == CreatedFromType.MaintenanceOrderCheckPoint;
                var isEffectiveMeter = udo.U_CreatedFromType == CreatedFromType.MaintenableItemEffectiveMeter;
                var isPhysicalMeterSetup = udo.U_CreatedFromType == CreatedFromType.MaintenableItemPhysicalMeterSetupCorrection || udo.U_CreatedFromType == CreatedFromType.MaintenableItemPhysicalMeterConnection;
                var isCorrection = udo.U_IsCorrection == YesNoType.Yes;
                // Entry type, physical meter, meter, meter type and status combo are locked for
                // readings created from an effective meter, an order checkpoint or a physical
                // meter setup, and editable for any other source.
                var ed = (isEffectiveMeter || isOrderCheckpoint || isPhysicalMeterSetup) ? BoModeVisualBehavior.mvb_False : BoModeVisualBehavior.mvb_True;
                // The maintenance order field is locked for order checkpoints, physical meter
                // setups and correction readings, since those conditions fix which order applies.
                var pht = (isOrderCheckpoint || isPhysicalMeterSetup || isCorrection) ? BoModeVisualBehavior.mvb_False : BoModeVisualBehavior.mvb_True;
                // Only physical meter setups can edit the number-of-turns field, and then only
                // under the same condition as the reading value; for example, a
                // PhysicalMeterConnection reading with Done = No and status Calculated gives
                // mvb_True, while status Propagated or any other source gives mvb_False.
                var numTaddUps = isPhysicalMeterSetup ? aa : BoModeVisualBehavior.mvb_False;


                _EntTypeCmb.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1, ed);
                _MainOrdTbx.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1, pht);
                _NumOfTuTbx.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1, numTaddUps);
                _PhsMetTbx.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1, ed);
                _MeterCmb.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1, ed);
                _MetTypeTbx.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1, ed);
                _StatusCmb.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1, ed);
            }
            finally
            {
                // Releasing the item wrappers and the Items collection frees the COM references
                // this method obtained, whichever branch of the try ran.
                form.Freeze(false);
                Memory.ReleaseComObject(new object[] { _StatusCmb, _MetTypeTbx, _MeterCmb, _PhsMetTbx, _MainOrdTbx, _NumOfTuTbx, _EntTypeCmb });
                Memory.ReleaseComObject(new object[] { _MemoTbx, _MoPrtyCmb, _MoStsCmb, _TempMO, _FollowCbx, _NotesMO });
                Memory.ReleaseComObject(new object[] { _CloseBtn, _PrpgtBtn, _CalcBtn, _TimeTbx, _DateTbx, _FindingCmb, _ValueTbx });
                Memory.ReleaseComObject(items);
            }
        }
        #endregion

        #region System

        /// <summary>
        /// DefaultValue marks zero as the starting value of the document entry.
        /// </summary>
        [DefaultValue(0)]
        public int DocEntry
        {
            get
            {
                // The direct cast needs the stored value to be a boxed int, so an entry holding
                // another type or null makes the getter throw.
                return (int)FieldDictionary["DocEntry"].Value;
            }
            set
            {
                FieldDictionary["DocEntry"].Value = value;
            }
        }

        [DefaultValue(0)]
        public int DocNum
        {
            get
            {
                return (int)FieldDictionary["DocNum"].Value;
            }
            set
            {
                FieldDictionary["DocNum"].Value = value;
            }
        }

        /// <summary>
        /// Period, Instance and the other getter-only system fields can be read here but not set
        /// through this class.
        /// </summary>
        public int Period
        {
            get
            {
                return (int)FieldDictionary["Period"].Value;
            }
        }

        public int Instance
        {
            get
            {
                return (int)FieldDictionary["Instance"].Value;
            }
        }

        public int Series
        {
            get
            {
                return (int)FieldDictionary["Series"].Value;
            }
            set
            {
                FieldDictionary["Series"].Value = value;
            }
        }

        /// <summary>
        /// Returned as the raw stored string with no conversion to a flag or enum.
        /// </summary>
        public string Handwrtten
        {
            get
            {
                return (string)FieldDictionary["Handwrtten"].Value;
            }
        }

        public string Canceled
        {
            get
            {
                return (string)FieldDictionary["Canceled"].Value;
            }
        }

        public string Object
        {
            get
            {
                return (string)FieldDictionary["Object"].Value;
            }
        }

        public int LogInst
        {
            get
            {
                return (int)FieldDictionary["LogInst"].Value;
            }
        }

        public int UserSign
        {
            get
            {
                return (int)FieldDictionary["UserSign"].Value;
            }
        }

        public string Transfered
        {
            get
            {
                return (string)FieldDictionary["Transfered"].Value;
            }
        }

        public string Status
        {
            get
            {
                return (string)FieldDictionary["Status"].Value;
            }
        }

        public DateTime CreateDate
        {
            get
            {
                return (DateTime)FieldDictionary["CreateDate"].Value;
            }
        }

        /// <summary>
        /// TimeType marks this DateTime field, unlike CreateDate, which carries no such attribute.
        /// </summary>
        [TimeType]
        public DateTime CreateTime
        {
            get
            {
                return (DateTime)FieldDictionary["CreateTime"].Value;
            }
        }

        public DateTime UpdateDate
        {
            get
            {
                return (DateTime)FieldDictionary["UpdateDate"].Value;
            }
        }

        [TimeType]
        public DateTime UpdateTime
        {
            get
            {
                return (DateTime)FieldDictionary["UpdateTime"].Value;
            }
        }

        public String DataSource
        {
            get
            {
                return (string)FieldDictionary["DataSource"].Value;
            }
        }

        public string U_MICode
        {
            // Same pattern as the block-bodied accessors, written with an expression-bodied
            // getter.
            get => (string)FieldDictionary["U_MICode"].Value;
            set { FieldDictionary["U_MICode"].Value = value; }
        }

        /// <summary>
        /// EnumType pairs the enum values 1, 2 and 3 with the codes N, R and D in order, and
        /// DefaultValue starts new readings as Difference.
        /// </summary>
        [EnumType(new int[] { 1, 2, 3 }, new string[] { "N", "R", "D" }, 3)]
        [DefaultValue(EntryType.Difference)]
        public EntryType U_EntryType
        {
            get
            {
                // The getter casts the stored object straight to EntryType, so the entry must
                // already hold the enum or a boxed value of its underlying type.
                return (EntryType)FieldDictionary["U_EntryType"].Value;
            }
            set
            {
                FieldDictionary["U_EntryType"].Value = value;
            }
        }

        /// <summary>
        /// The reading and usage values that follow are all doubles, and each one is stored under a
        /// field key that matches its property name.
        /// </summary>
        public double U_Reading
        {
            get { return (double)FieldDictionary["U_Reading"].Value; }
            set { FieldDictionary["U_Reading"].Value = value; }
        }

        /// <summary>
        /// Read and written as a plain double; this class holds no rule that ties it to U_Reading.
        /// </summary>
        public double U_DerivedReading
        {
            get { return (double)FieldDictionary["U_DerivedReading"].Value; }
            set { FieldDictionary["U_DerivedReading"].Value = value; }
        }

        public double U_TotalUsage
        {
            get { return (double)FieldDictionary["U_TotalUsage"].Value; }
            set { FieldDictionary["U_TotalUsage"].Value = value; }
        }

        /// <summary>
        /// Usage since install is stored apart from total usage, and neither setter changes the
        /// other value.
        /// </summary>
        public double U_UsageSinceInstall
        {
            get { return (double)FieldDictionary["U_UsageSinceInstall"].Value; }
            set { FieldDictionary["U_UsageSinceInstall"].Value = value; }
        }

        public double U_PhysicalMeterCurrentUsage
        {
            get { return (double)FieldDictionary["U_PhysicalMeterCurrentUsage"].Value; }
            set { FieldDictionary["U_PhysicalMeterCurrentUsage"].Value = value; }
        }

        /// <summary>
        /// The physical meter's total and current usage are separate entries from the reading's own
        /// usage fields above.
        /// </summary>
        public double U_PhysicalMeterTotalUsage
        {
            get { return (double)FieldDictionary["U_PhysicalMeterTotalUsage"].Value; }
            set { FieldDictionary["U_PhysicalMeterTotalUsage"].Value = value; }
        }

        /// <summary>
        /// Holds the order reference as a string, and its editability on the form follows the pht
        /// flag above.
        /// </summary>
        public string U_MaintenanceOrder
        {
            get { return (string)FieldDictionary["U_MaintenanceOrder"].Value; }
            set { FieldDictionary["U_MaintenanceOrder"].Value = value; }
        }


        #endregion

    }
}
