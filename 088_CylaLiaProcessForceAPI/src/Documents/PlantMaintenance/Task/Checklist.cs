/*
 * Holds the checklist rows of a maintenance task, with each row's values read and written through
 * FieldDictionary by column name. InitChild maps the row-number field, declares four DS_
 * data-source fields and subscribes OnValueChanged. OnValueChanged then routes edits of selected
 * columns to handlers. Choosing a check code copies a template checkpoint onto the current row and
 * stamps the user and company date, while aspect and point-type codes pull in their descriptions.
 * UpdateChecklistDataSources fills the DS_ fields from meter or template data, depending on the
 * row's checkpoint type.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using static CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointsData;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task
{
    internal class Checklist : ChildBeans, IChecklist
    {
        /// <summary>
        /// One-based row number built from the zero-based CurrentPos, so position 0 yields "1";
        /// InitChild maps it to the TSK1_RowNo column.
        /// </summary>
        public string UdsRowNo => (CurrentPos + 1).ToString();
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
        /// Hides the base enumerator so iterating the collection yields rows typed as IChecklist,
        /// walked by ChildBeansEnum over this same instance.
        /// </summary>
        public new IEnumerator<IChecklist> GetEnumerator()
        {
            return new ChildBeansEnum<IChecklist>(this);
        }
        /// <summary>
        /// The non-generic enumerator forwards to the typed one, so both kinds of iteration walk
        /// the rows the same way.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        /// <summary>
        /// Registers the row-number column and the DS_ declarations, then hooks change
        /// notifications, so the value handlers below only run once this has been called.
        /// </summary>
        public override void InitChild()
        {
            // Ties the UdsRowNo property to the TSK1_RowNo column and marks that column as the
            // row-number column.
            List_DynamicFields.Add("UdsRowNo", "TSK1_RowNo");
            RowNumUDS = "TSK1_RowNo";
            // Each declaration pairs a DS_ property name with a column name and a value type;
            // UpdateChecklistDataSources writes these four values.
            var EntryType = new Core.Structures.UDSDeclaration("DS_EntryType", "TSK1EType", typeof(string));
            UDSDeclaration.Add(EntryType);
            var MeterUnit = new Core.Structures.UDSDeclaration("DS_MeterUnit", "TSK1MetUn", typeof(string));
            UDSDeclaration.Add(MeterUnit);
            var PhysicalMICode = new Core.Structures.UDSDeclaration("DS_PhysicalMICode", "TSK1PhMi", typeof(string));
            UDSDeclaration.Add(PhysicalMICode);
            var UoM = new Core.Structures.UDSDeclaration("DS_UoM", "TSK1UoM", typeof(string));
            UDSDeclaration.Add(UoM);
            ValueChanged += OnValueChanged;
        }
        /// <summary>
        /// Only the five listed column names trigger a handler; changes to any other field are
        /// ignored here.
        /// </summary>
        private void OnValueChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_CheckCode":
                    OnCheckCodeChanged(sender, eventArgs);
                    break;
                case "U_MICode":
                    OnMICodeChanged(sender, eventArgs);
                    break;
                case "U_Aspect":
                    OnU_AspectCodeChanged(sender, eventArgs);
                    break;
                case "U_PointType":
                    OnU_PointTypeChanged(sender, eventArgs);
                    break;
                case "U_MeterType":
                    OnU_MeterTypeChanged(sender, eventArgs);
                    break;
            }
        }
        private void OnCheckCodeChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // An empty code leaves every other field on the row as it is.
            if (string.IsNullOrEmpty(U_CheckCode)) return;
            var template = UdoFactoryClass.CreateDocument(Token, Core.ObjectTypes.TemplateCheckpoint) as ITemplateCheckpoint;
            // GetByKey returns 0 when the template is found; any other result leaves the row
            // untouched.
            if (template.GetByKey(U_CheckCode) == 0)
            {
                // The sequence is only assigned while it is still 0: it becomes the largest
                // sequence among the rows plus 10, so rows holding 10, 20 and 0 give the new row
                // 30, and rows that are all 0 give 10.
                if (U_Sequence == 0)
                {
                    U_Sequence = this.Select(x => x.U_Sequence).Max() + 10;
                }
                // Overwrites the typed code with the template's stored Code, then copies the
                // template's classification, entry and follow-up settings.
                U_CheckCode = template.Code;
                U_CheckScope = template.U_CheckScope;
                U_Type = template.U_Type;
                U_RequiredEntry = template.U_RequiredEntry;
                U_MeterType = template.U_MeterType;
                U_MICode = template.U_MICode;
                U_Aspect = template.U_Aspect;
                U_AspectDescription = template.U_AspectDescription;
                U_PointType = template.U_PointType;
                U_PointTypeDescription = template.U_PointTypeDescription;
                U_FollowUp = template.U_FollowUp;
                U_SourceFollowUp = template.U_SourceFollowUp;
                // IsSourceHeader holds only when follow-up is Yes and its source is Header.
                // IsNotSourceHeader holds when follow-up is off, or the source is the enum's
                // default value, or the source is AspectPoint. With follow-up No, the memo is
                // copied and the three main-order fields are cleared.
                var IsFollowUpPerEntry = U_FollowUp == YesNoType.Yes;
                var IsSourceHeader = IsFollowUpPerEntry && U_SourceFollowUp == FollowUpSource.Header;
                var IsNotSourceHeader = !IsFollowUpPerEntry || U_SourceFollowUp == default(FollowUpSource) || U_SourceFollowUp == FollowUpSource.AspectPoint;
                // A follow-up source outside these cases, with follow-up set to Yes, clears both
                // the memo and the main-order fields.
                U_MemoFollowUp = IsNotSourceHeader ? template.U_Memo : "";
                U_Remarks = template.U_Remarks;
                U_TemplateMainOrder = IsSourceHeader ? template.U_TemplateMainOrder : "";
                U_MainOrderStatus = IsSourceHeader ? template.U_MainOrderStatus : default(MaintenanceOrderStatus);
                U_MainOrderPriority = IsSourceHeader ? template.U_MainOrderPriority : "";
                // Records who applied the template and when, using the connection's current user
                // signature and company date.
                var company = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token);
                U_UpdatedBy = company.UserSignature.ToString();
                U_UpdateDate = company.GetCompanyDate();
            }
        }
        private void OnMICodeChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_MICode)) return;
        }
        private void OnU_AspectCodeChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // Fills the aspect description only when the aspect record is found; if it is not
            // found, the earlier description stays.
            if (string.IsNullOrEmpty(U_Aspect)) return;
            try
            {
                var inspectionAspect = UdoFactoryClass.CreateDocument(Token, Core.ObjectTypes.InspectionAspect) as Inspection.Aspect.IAspect;
                if (inspectionAspect.GetByKey(U_Aspect) == 0)
                {
                    U_AspectDescription = inspectionAspect.U_Description;
                }
            }
            catch (Exception)
            {
                // Any failure while loading the aspect clears the aspect code instead of passing
                // the exception on.
                U_Aspect = "";
            }
        }
        private void OnU_PointTypeChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // Same lookup pattern as the aspect: the description is set on a successful load, and
            // a failure clears the point-type code.
            if (string.IsNullOrEmpty(U_PointType)) return;
            try
            {
                var inspectionPointType = UdoFactoryClass.CreateDocument(Token, Core.ObjectTypes.InspectionPointType) as Inspection.PointType.IPointType;
                if (inspectionPointType.GetByKey(U_PointType) == 0)
                {
                    U_PointTypeDescription = inspectionPointType.U_Description;
                }
            }
            catch (Exception)
            {
                U_PointType = "";
            }
        }
        private void OnU_MeterTypeChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_MeterType)) return;
        }
        /// <summary>
        /// A row counts as filled only when it has a check code; no other field is considered.
        /// </summary>
        public override bool IsRowFilled()
        {
            var resutl = false;
            if (!String.IsNullOrEmpty(U_CheckCode))
            {
                resutl = true;
            }
            return resutl;
        }
        /// <summary>
        /// Recomputes the DS_ display fields for the current row. Each lookup list holds at most
        /// the row's own meter type or template code, and the data loaders run only when that value
        /// is not blank.
        /// </summary>
        internal void UpdateChecklistDataSources()
        {
            var meterTypes = new List<string>();
            var templateCodes = new List<string>();
            if (!string.IsNullOrWhiteSpace(U_MeterType)) meterTypes.Add(U_MeterType);
            if (!string.IsNullOrWhiteSpace(U_CheckCode)) templateCodes.Add(U_CheckCode);
            var meters = meterTypes.Count > 0 ? (new MetersData(Token, meterTypes)).Meters : new List<CheckpointData>();
            var templates = templateCodes.Count > 0 ? (new CheckPointTemplatesData(Token, templateCodes)).CheckPointTemplates : new List<CheckpointData>();
            // Defaults are empty strings and NotSet, so a row whose type is neither Quantitative
            // nor MeterReading, or that has no match, has its DS_ fields reset.
            var MeterUnit = "";
            var PhysicalMICode = "";
            var UoM = "";
            var EntryType2 = MeterReading.EntryType.NotSet;
            switch (U_Type)
            {
                case CheckpointType.Quantitative:
                    if (templates.Count > 0)
                    {
                        // Quantitative rows take their unit of measure from the template whose
                        // code matches the row's check code.
                        var template = templates.Where(x => x.CheckpointTemplateCode == U_CheckCode).FirstOrDefault();
                        if (template != null)
                        {
                            UoM = template.UnitOfMeasure;
                        }
                    }
                    break;
                case CheckpointType.MeterReading:
                    if (meters.Count > 0)
                    {
                        // Meter-reading rows first look for a meter with both the row's meter type
                        // and MI code. Failing that, they fall back to a meter of the same type
                        // with an empty MI code. For example, type M with MI code X finds the M
                        // entry with "" when no M/X entry exists.
                        var meter = meters.Where(x => x.MeterType == U_MeterType && x.MICode == U_MICode).FirstOrDefault();
                        if (meter == null)
                        {
                            meter = meters.Where(x => x.MeterType == U_MeterType && x.MICode == "").FirstOrDefault();
                        }
                        if (meter != null)
                        {
                            EntryType2 = meter.EntryType;
                            MeterUnit = meter.MeterUnit;
                            PhysicalMICode = meter.PhysicalMICode;
                        }
                    }
                    break;
                default:
                    break;
            }
            DS_EntryType = EntryType2;
            DS_MeterUnit = MeterUnit;
            DS_PhysicalMICode = PhysicalMICode;
            // DS_UoM has no typed property on this class, so its value is set through the
            // dictionary by key.
            FieldDictionary["DS_UoM"].Value = UoM;
        }
        /// <summary>
        /// Each property below reads and writes the FieldDictionary entry with the same name, with
        /// no checks or conversion beyond the assignment to its declared type.
        /// </summary>
        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        public int LineId { get { return FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; } }
        public string Object { get { return FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        /// <summary>
        /// Sequence used to order rows; OnCheckCodeChanged assigns it from the largest existing
        /// value when it is still 0.
        /// </summary>
        public int U_Sequence { get { return FieldDictionary["U_Sequence"].Value; } set { FieldDictionary["U_Sequence"].Value = value; } }
        public string U_CheckCode { get { return FieldDictionary["U_CheckCode"].Value; } set { FieldDictionary["U_CheckCode"].Value = value; } }
        public string U_CheckScope { get { return FieldDictionary["U_CheckScope"].Value; } set { FieldDictionary["U_CheckScope"].Value = value; } }
        /// <summary>
        /// Rows start as plain checklist items; UpdateChecklistDataSources only fills data for the
        /// Quantitative and MeterReading types.
        /// </summary>
        [DefaultValue(CheckpointType.ChecklistItem)]
        public CheckpointType U_Type { get { return FieldDictionary["U_Type"].Value; } set { FieldDictionary["U_Type"].Value = value; } }
        [DefaultValue(YesNoType.No)]
        public YesNoType U_RequiredEntry { get { return FieldDictionary["U_RequiredEntry"].Value; } set { FieldDictionary["U_RequiredEntry"].Value = value; } }
        [DefaultValue(YesNoType.No)]
        public YesNoType U_Done { get { return FieldDictionary["U_Done"].Value; } set { FieldDictionary["U_Done"].Value = value; } }
        public string U_MeterType { get { return FieldDictionary["U_MeterType"].Value; } set { FieldDictionary["U_MeterType"].Value = value; } }
        public string U_Aspect { get { return FieldDictionary["U_Aspect"].Value; } set { FieldDictionary["U_Aspect"].Value = value; } }
        public string U_AspectDescription { get { return FieldDictionary["U_AspectDescription"].Value; } set { FieldDictionary["U_AspectDescription"].Value = value; } }
        public string U_PointType { get { return FieldDictionary["U_PointType"].Value; } set { FieldDictionary["U_PointType"].Value = value; } }
        public string U_PointTypeDescription { get { return FieldDictionary["U_PointTypeDescription"].Value; } set { FieldDictionary["U_PointTypeDescription"].Value = value; } }
        public string U_Findings { get { return FieldDictionary["U_Findings"].Value; } set { FieldDictionary["U_Findings"].Value = value; } }
        public string U_MICode { get { return FieldDictionary["U_MICode"].Value; } set { FieldDictionary["U_MICode"].Value = value; } }
        [DefaultValue(YesNoType.No)]
        public YesNoType U_FollowUp { get { return FieldDictionary["U_FollowUp"].Value; } set { FieldDictionary["U_FollowUp"].Value = value; } }
        /// <summary>
        /// The EnumType attribute pairs each listed number with the code at the same index, so 0
        /// goes with "H" and 3 with "A".
        /// </summary>
        [DefaultValue(FollowUpSource.Header)]
        [CylaLia.Core.DI.Attributes.EnumType(new int[] {
            0,
            1,
            2,
            3}, new string[] {
            "H",
            "F",
            "V",
            "A"}, 0)]
        public FollowUpSource U_SourceFollowUp { get { return FieldDictionary["U_SourceFollowUp"].Value; } set { FieldDictionary["U_SourceFollowUp"].Value = value; } }
        /// <summary>
        /// Copied from the template's memo only when the follow-up source is not Header, as worked
        /// out in OnCheckCodeChanged.
        /// </summary>
        public string U_MemoFollowUp { get { return FieldDictionary["U_MemoFollowUp"].Value; } set { FieldDictionary["U_MemoFollowUp"].Value = value; } }
        public string U_Remarks { get { return FieldDictionary["U_Remarks"].Value; } set { FieldDictionary["U_Remarks"].Value = value; } }
        /// <summary>
        /// This and the status and priority below are copied from the template only when follow-up
        /// is Yes with source Header.
        /// </summary>
        public string U_TemplateMainOrder { get { return FieldDictionary["U_TemplateMainOrder"].Value; } set { FieldDictionary["U_TemplateMainOrder"].Value = value; } }
        /// <summary>
        /// The nine status numbers 1 to 9 pair by index with the two-letter codes, from "WR" to
        /// "CN".
        /// </summary>
        [DefaultValue(MaintenanceOrderStatus.WorkRequest)]
        [CylaLia.Core.DI.Attributes.EnumType(new int[] {
            1,
            2,
            3,
            4,
            5,
            6,
            7,
            8,
            9}, new string[] {
            "WR",
            "NS",
            "SC",
            "RL",
            "ST",
            "ON",
            "FN",
            "CL",
            "CN"}, 1)]
        public MaintenanceOrderStatus U_MainOrderStatus { get { return FieldDictionary["U_MainOrderStatus"].Value; } set { FieldDictionary["U_MainOrderStatus"].Value = value; } }
        public string U_MainOrderPriority { get { return FieldDictionary["U_MainOrderPriority"].Value; } set { FieldDictionary["U_MainOrderPriority"].Value = value; } }
        public string U_UpdatedBy { get { return FieldDictionary["U_UpdatedBy"].Value; } set { FieldDictionary["U_UpdatedBy"].Value = value; } }
        public DateTime U_UpdateDate { get { return FieldDictionary["U_UpdateDate"].Value; } set { FieldDictionary["U_UpdateDate"].Value = value; } }
        /// <summary>
        /// DS_ fields are declared in InitChild with TSK1 column names and filled by
        /// UpdateChecklistDataSources. Entry types 1 to 3 pair with "N", "R" and "D".
        /// </summary>
        [DefaultValue(MeterReading.EntryType.NotSet)]
        [CylaLia.Core.DI.Attributes.EnumType(new int[] {
            1,
            2,
            3}, new string[] {
            "N",
            "R",
            "D"}, 1)]
        public MeterReading.EntryType DS_EntryType { get { return FieldDictionary["DS_EntryType"].Value; } set { FieldDictionary["DS_EntryType"].Value = value; } }
        public string DS_PhysicalMICode { get { return FieldDictionary["DS_PhysicalMICode"].Value; } set { FieldDictionary["DS_PhysicalMICode"].Value = value; } }
        public string DS_MeterUnit { get { return FieldDictionary["DS_MeterUnit"].Value; } set { FieldDictionary["DS_MeterUnit"].Value = value; } }
    }
}
