/*
 * Exposes one checklist row of a maintenance order as typed properties over the `FieldDictionary`
 * inherited from `ChildBeans`, where each property reads and writes the entry keyed by its own
 * name. `InitChild` registers a dynamic row-number field and four UDS declarations for the `DS_`
 * properties, then subscribes to `ValueChanged`. When `U_CheckCode` gets a non-empty value, the
 * handler saves the code and the task line, blanks both on this row, and has the parent
 * `MaintenanceOrder` build checklist lines from the checkpoint template. `IsRowFilled` treats a
 * row as filled only when both of those fields are set. Enumeration goes through a
 * `ChildBeansEnum` built over this instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using PostSharp.Patterns.Diagnostics;
using DefaultValueAttribute = System.ComponentModel.DefaultValueAttribute;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    [Log]
    class Checklist : ChildBeans, IChecklist
    {
        /// <summary>
        /// All three constructors only forward to `ChildBeans`; the class declares no fields of its
        /// own, so any extra setup lives in `InitChild`.
        /// </summary>
        public Checklist(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public Checklist(bool master) : base(master)
        {
        }

        public Checklist(ChildBeans b) : base(b)
        {
        }

        /// <summary>
        /// Keys come from `nameof`, so renaming a property also renames the dictionary key it
        /// reads. These five have no setters and can only be read through this class.
        /// </summary>
        public int DocEntry => FieldDictionary[nameof(DocEntry)].Value;
        public int LineId => FieldDictionary[nameof(LineId)].Value;
        public int VisOrder => FieldDictionary[nameof(VisOrder)].Value;
        public string Object => FieldDictionary[nameof(Object)].Value;
        public int LogInst => FieldDictionary[nameof(LogInst)].Value;
        /// <summary>
        /// Turns the zero-based `CurrentPos` into a one-based text number: position 0 gives "1" and
        /// position 4 gives "5". `InitChild` maps this property to "MTR2_RowNo".
        /// </summary>
        public string UdsRowNo => (CurrentPos + 1).ToString();
        /// <summary>
        /// The task line number is one half of the test in `IsRowFilled`, and `OnCheckCodeChanged`
        /// reads it and then resets it to 0.
        /// </summary>
        public int U_TaskLineNum
        {
            get => FieldDictionary[nameof(U_TaskLineNum)].Value;
            set => FieldDictionary[nameof(U_TaskLineNum)].Value = value;
        }
        public int U_Sequence
        {
            get => FieldDictionary[nameof(U_Sequence)].Value;
            set => FieldDictionary[nameof(U_Sequence)].Value = value;
        }
        /// <summary>
        /// Setting a non-empty value fires template expansion through `OnValueChanged`, and the
        /// value is cleared again straight after.
        /// </summary>
        public string U_CheckCode
        {
            get => FieldDictionary[nameof(U_CheckCode)].Value;
            set => FieldDictionary[nameof(U_CheckCode)].Value = value;
        }
        public string U_CheckScope
        {
            get => FieldDictionary[nameof(U_CheckScope)].Value;
            set => FieldDictionary[nameof(U_CheckScope)].Value = value;
        }

        /// <summary>
        /// Both arrays have six entries in matching order, with value 1 beside "CI" through value 6
        /// beside "MR".
        /// </summary>
        [DefaultValue(CheckpointType.ChecklistItem)]
        [EnumType(new[] { 1, 2, 3, 4, 5, 6 }, new[] { "CI", "QS", "QN", "QL", "IN", "MR" }, 1)]
        public CheckpointType U_Type
        {
            get => FieldDictionary[nameof(U_Type)].Value;
            set => FieldDictionary[nameof(U_Type)].Value = value;
        }

        /// <summary>
        /// The same Y/N mapping is used for `U_RequiredEntry`, `U_Done`, `U_FollowUp` and
        /// `U_Completed`, each with a default of No.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [EnumType(new[] { 1, 2 }, new[] { "Y", "N" }, 2)]
        public YesNoType U_RequiredEntry
        {
            get => FieldDictionary[nameof(U_RequiredEntry)].Value;
            set => FieldDictionary[nameof(U_RequiredEntry)].Value = value;
        }

        [DefaultValue(YesNoType.No)]
        [EnumType(new[] { 1, 2 }, new[] { "Y", "N" }, 2)]
        public YesNoType U_Done
        {
            get => FieldDictionary[nameof(U_Done)].Value;
            set => FieldDictionary[nameof(U_Done)].Value = value;
        }
        public string U_MeterType
        {
            get => FieldDictionary[nameof(U_MeterType)].Value;
            set => FieldDictionary[nameof(U_MeterType)].Value = value;
        }
        public string U_ReadingDocNo
        {
            get => FieldDictionary[nameof(U_ReadingDocNo)].Value;
            set => FieldDictionary[nameof(U_ReadingDocNo)].Value = value;
        }
        public string U_AspectPointId
        {
            get => FieldDictionary[nameof(U_AspectPointId)].Value;
            set => FieldDictionary[nameof(U_AspectPointId)].Value = value;
        }
        public string U_AspectPointDescription
        {
            get => FieldDictionary[nameof(U_AspectPointDescription)].Value;
            set => FieldDictionary[nameof(U_AspectPointDescription)].Value = value;
        }
        public string U_MethodCode
        {
            get => FieldDictionary[nameof(U_MethodCode)].Value;
            set => FieldDictionary[nameof(U_MethodCode)].Value = value;
        }
        public string U_Condition
        {
            get => FieldDictionary[nameof(U_Condition)].Value;
            set => FieldDictionary[nameof(U_Condition)].Value = value;
        }
        public double U_EMReading
        {
            get => FieldDictionary[nameof(U_EMReading)].Value;
            set => FieldDictionary[nameof(U_EMReading)].Value = value;
        }
        /// <summary>
        /// Five meter-reading states, with value 1 beside "ST" through value 5 beside "CN".
        /// </summary>
        [DefaultValue(MeterReadingStatus.Started)]
        [EnumType(new[] { 1, 2, 3, 4, 5 }, new[] { "ST", "CA", "PR", "CL", "CN" }, 1)]
        public MeterReadingStatus U_MRStatus
        {
            get => FieldDictionary[nameof(U_MRStatus)].Value;
            set => FieldDictionary[nameof(U_MRStatus)].Value = value;
        }
        public string U_InspectionDocNo
        {
            get => FieldDictionary[nameof(U_InspectionDocNo)].Value;
            set => FieldDictionary[nameof(U_InspectionDocNo)].Value = value;
        }
        public double U_InspectionValue
        {
            get => FieldDictionary[nameof(U_InspectionValue)].Value;
            set => FieldDictionary[nameof(U_InspectionValue)].Value = value;
        }
        /// <summary>
        /// Only two inspection states are mapped, with 1 beside "ST" and 2 beside "CL".
        /// </summary>
        [DefaultValue(InspectionReadingStatus.Started)]
        [EnumType(new[] { 1, 2 }, new[] { "ST", "CL" }, 1)]
        public InspectionReadingStatus U_InspStatus
        {
            get => FieldDictionary[nameof(U_InspStatus)].Value;
            set => FieldDictionary[nameof(U_InspStatus)].Value = value;
        }
        public string U_Findings
        {
            get => FieldDictionary[nameof(U_Findings)].Value;
            set => FieldDictionary[nameof(U_Findings)].Value = value;
        }
        public string U_MICode
        {
            get => FieldDictionary[nameof(U_MICode)].Value;
            set => FieldDictionary[nameof(U_MICode)].Value = value;
        }
        [DefaultValue(YesNoType.No)]
        [EnumType(new[] { 1, 2 }, new[] { "Y", "N" }, 2)]
        public YesNoType U_FollowUp
        {
            get => FieldDictionary[nameof(U_FollowUp)].Value;
            set => FieldDictionary[nameof(U_FollowUp)].Value = value;
        }

        /// <summary>
        /// Unlike the other mappings, this one starts at 0, with 0 beside "H" and 3 beside "A".
        /// </summary>
        [DefaultValue(FollowUpSource.Header)]
        [EnumType(new[] { 0, 1, 2, 3 }, new[] { "H", "F", "V", "A" }, 0)]
        public FollowUpSource U_SourceFollowUp
        {
            get => FieldDictionary[nameof(U_SourceFollowUp)].Value;
            set => FieldDictionary[nameof(U_SourceFollowUp)].Value = value;
        }
        public string U_MemoFollowUp
        {
            get => FieldDictionary[nameof(U_MemoFollowUp)].Value;
            set => FieldDictionary[nameof(U_MemoFollowUp)].Value = value;
        }
        public string U_Remarks
        {
            get => FieldDictionary[nameof(U_Remarks)].Value;
            set => FieldDictionary[nameof(U_Remarks)].Value = value;
        }

        /// <summary>
        /// This is one of the four `DS_` properties that `InitChild` declares as UDS entries, here
        /// under "MTR2EType". The mapping has three entries, with 1 beside "N".
        /// </summary>
        [DefaultValue(MeterReading.EntryType.NotSet)]
        [EnumType(new[] { 1, 2, 3 }, new[] { "N", "R", "D" }, 1)]
        public MeterReading.EntryType DS_EntryType
        {
            get => FieldDictionary[nameof(DS_EntryType)].Value;
            set => FieldDictionary[nameof(DS_EntryType)].Value = value;
        }
        public string U_TemplateMO
        {
            get => FieldDictionary[nameof(U_TemplateMO)].Value;
            set => FieldDictionary[nameof(U_TemplateMO)].Value = value;
        }
        /// <summary>
        /// Nine order states in matching order, with 1 beside "WR" through 9 beside "CN".
        /// </summary>
        [DefaultValue(MaintenanceOrderStatus.WorkRequest)]
        [EnumType(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new[] { "WR", "NS", "SC", "RL", "ST", "ON", "FN", "CL", "CN" }, 1)]
        public MaintenanceOrderStatus U_MainOrderStatus
        {
            get => FieldDictionary[nameof(U_MainOrderStatus)].Value;
            set => FieldDictionary[nameof(U_MainOrderStatus)].Value = value;
        }

        public string U_MainOrderPriority
        {
            get => FieldDictionary[nameof(U_MainOrderPriority)].Value;
            set => FieldDictionary[nameof(U_MainOrderPriority)].Value = value;
        }
        public string U_MainOrderDocument
        {
            get => FieldDictionary[nameof(U_MainOrderDocument)].Value;
            set => FieldDictionary[nameof(U_MainOrderDocument)].Value = value;
        }
        /// <summary>
        /// Three ratings, with 1 beside "V", 2 beside "I" and 3 beside "D".
        /// </summary>
        [DefaultValue(ConfidenceRating.Valid)]
        [EnumType(new[] { 1, 2, 3 }, new[] { "V", "I", "D" }, 1)]
        public ConfidenceRating U_ConfidenceRating
        {
            get => FieldDictionary[nameof(U_ConfidenceRating)].Value;
            set => FieldDictionary[nameof(U_ConfidenceRating)].Value = value;
        }
        [DefaultValue(YesNoType.No)]
        [EnumType(new[] { 1, 2 }, new[] { "Y", "N" }, 2)]
        public YesNoType U_Completed
        {
            get => FieldDictionary[nameof(U_Completed)].Value;
            set => FieldDictionary[nameof(U_Completed)].Value = value;
        }
        /// <summary>
        /// The three `DS_` properties here are declared in `InitChild` as UDS entries "MTR2PhMi",
        /// "MTR2MetUn" and "MTR2UoM".
        /// </summary>
        public string DS_PhysicalMICode
        {
            get => FieldDictionary[nameof(DS_PhysicalMICode)].Value;
            set => FieldDictionary[nameof(DS_PhysicalMICode)].Value = value;
        }
        public string DS_MeterUnit
        {
            get => FieldDictionary[nameof(DS_MeterUnit)].Value;
            set => FieldDictionary[nameof(DS_MeterUnit)].Value = value;
        }
        public string DS_UoM
        {
            get => FieldDictionary[nameof(DS_UoM)].Value;
            set => FieldDictionary[nameof(DS_UoM)].Value = value;
        }

        /// <summary>
        /// Gives typed iteration as `IChecklist` by wrapping this instance in `ChildBeansEnum`.
        /// </summary>
        public IEnumerator<IChecklist> GetEnumerator() => new ChildBeansEnum<IChecklist>(this);

        /// <summary>
        /// The non-generic enumerator just returns the typed one, so both kinds of iteration behave
        /// the same.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Sets up the row-number mapping, the UDS declarations and the change handler for this
        /// child collection.
        /// </summary>
        public override void InitChild()
        {
            // "MTR2_RowNo" is used both as the target of the `UdsRowNo` dynamic field and as
            // `RowNumUDS`, so the two stay aligned only if both strings change together.
            List_DynamicFields.Add("UdsRowNo", "MTR2_RowNo");
            RowNumUDS = "MTR2_RowNo";

            // Each declaration links a `DS_` property name to a UDS name and declares it with type
            // string.
            var entryType = new UDSDeclaration("DS_EntryType", "MTR2EType", typeof(string));
            UDSDeclaration.Add(entryType);
            var meterUnit = new UDSDeclaration("DS_MeterUnit", "MTR2MetUn", typeof(string));
            UDSDeclaration.Add(meterUnit);
            var phMc = new UDSDeclaration("DS_PhysicalMICode", "MTR2PhMi", typeof(string));
            UDSDeclaration.Add(phMc);
            var uom = new UDSDeclaration("DS_UoM", "MTR2UoM", typeof(string));
            UDSDeclaration.Add(uom);
            // Without this subscription, setting `U_CheckCode` would not start template expansion.
            ValueChanged += OnValueChanged;
        }

        /// <summary>
        /// Only a change to `U_CheckCode` is acted on; every other property name falls through to
        /// the default case and does nothing.
        /// </summary>
        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case nameof(U_CheckCode): OnCheckCodeChanged(sender, eventArgs); break;
                default: break;
            }
        }

        /// <summary>
        /// Turns an entered check code into checklist lines built by the parent order, and leaves
        /// this row blank.
        /// </summary>
        private void OnCheckCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // An empty or null code ends the call at once. If blanking the code below raises
            // `ValueChanged` again, that nested call stops here too.
            if (string.IsNullOrEmpty(U_CheckCode))
                return;
            // Both values are copied to locals first, because the next two lines overwrite them
            // before the parent call uses them.
            var checkCode = U_CheckCode;
            var taskLineNum = U_TaskLineNum;
            U_CheckCode = "";
            U_TaskLineNum = 0;
            (Parent as MaintenanceOrder).CreateChecklistFromCheckpointTemplate(checkCode,0, taskLineNum);
        }

        public override bool IsRowFilled() 
        {
            if (U_TaskLineNum > 0 && !string.IsNullOrEmpty(U_CheckCode))
                return true;
            return false;
        }
    }

}
