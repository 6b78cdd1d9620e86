/*
 * Defines the checklist rows of a maintenance order template as a child collection that can be
 * walked with foreach. When a row's check code, aspect or point type is set, the row looks up the
 * matching template checkpoint, inspection aspect or inspection point type through the factory and
 * copies values from it. InitChild must run first: it registers the extra UDS fields and attaches
 * the change handler, so lookups happen only after it. Every field property reads and writes the
 * shared FieldDictionary by its string key, so the handlers and the properties work on the same
 * stored values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Aspect;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.PointType;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
  /// <summary>
  /// One instance stands for the whole set of rows and exposes the row at CurrentPos through its
  /// properties, which is why the same object serves as both IChecklist and its enumerable.
  /// </summary>
  internal class Checklist : ChildBeans, IChecklist, IEnumerable<IChecklist>
    {
        public Checklist(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public Checklist(bool master) : base(master) { }
        public Checklist(ChildBeans b) : base(b) { }
        /// <summary>
        /// One-based display number taken from the zero-based cursor, e.g. CurrentPos 0 gives "1".
        /// </summary>
        public string UdsRowNo { get { return (CurrentPos + 1).ToString(); } }
        public IEnumerator<IChecklist> GetEnumerator()
        {
            // ChildBeansEnum receives this collection, so iteration and the LINQ calls in the
            // handlers walk these rows.
            return new ChildBeansEnum<IChecklist>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override void InitChild()
        {
			// Binds the computed UdsRowNo to the MOT2_RowNo UDS and names it as the row-number
			// field.
			List_DynamicFields.Add("UdsRowNo", "MOT2_RowNo");			RowNumUDS = "MOT2_RowNo";
			// All four DS_ fields are declared as strings, including DS_EntryType, whose property
			// is an enum converted through its EnumType codes.
			UDSDeclaration.Add(new UDSDeclaration("DS_EntryType", "MOT2EType", typeof(string)));
			UDSDeclaration.Add(new UDSDeclaration("DS_MeterUnit", "MOT2MetUn", typeof(string)));
			UDSDeclaration.Add(new UDSDeclaration("DS_PhysicalMICode", "MOT2PhMi", typeof(string)));
			UDSDeclaration.Add(new UDSDeclaration("DS_UoM", "MOT2UoM", typeof(string)));
			// Attached here, so field changes made before InitChild trigger no lookups.
			ValueChanged += OnValueChanged;
        }
        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Properties not listed here cause no lookup.
            switch (eventArgs.PropertyName)
            {
                case "U_CheckCode":
                    OnCheckCodeChanged(sender, eventArgs);
                    break;
                case "U_Aspect":
                    OnU_AspectCodeChanged(sender, eventArgs);
                    break;
                case "U_PointType":
                    OnU_PointTypeChanged(sender, eventArgs);
                    break;
							}
		}
	    private void OnCheckCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // An empty code is skipped, so clearing it leaves the fields copied earlier in place.
            if (string.IsNullOrEmpty(this.U_CheckCode))
                return;

            // Unlike the aspect and point type handlers, this lookup has no try/catch, so a
            // factory or lookup exception reaches the caller.
            var checkpoint = UdoFactoryClass.CreateDocument(Token, CylaLia.ProcessForce.API.Core.ObjectTypes.TemplateCheckpoint) as ITemplateCheckpoint;
            // GetByKey returning 0 is treated as success; any other result leaves the row
            // unchanged.
            var result= checkpoint.GetByKey(this.U_CheckCode);

            if (result == 0)
            {

                // A zero sequence is filled with the highest sequence on the same task line plus
                // 10. This row matches its own filter with sequence 0, so siblings at 10 and 20
                // give 30, and a lone row gets 10.
                if (this.U_Sequence == 0)
                    this.U_Sequence =
                        this.Where(x => x.U_TaskLineNum == this.U_TaskLineNum).Select(x => x.U_Sequence).Max() + 10;

                // The code is written back from the loaded checkpoint, not kept as typed.
                this.U_CheckCode = checkpoint.Code;
                this.U_CheckScope = checkpoint.U_CheckScope;
                this.U_Type = checkpoint.U_Type;
                this.U_RequiredEntry = checkpoint.U_RequiredEntry;
                this.U_MeterType = checkpoint.U_MeterType;
                this.U_MICode = checkpoint.U_MICode;
                this.U_Aspect = checkpoint.U_Aspect;
                this.U_AspectDescription = checkpoint.U_AspectDescription;
                this.U_PointType = checkpoint.U_PointType;
                this.U_PointTypeDescription = checkpoint.U_PointTypeDescription;

                this.U_FollowUp = checkpoint.U_FollowUp;
                this.U_SourceFollowUp = checkpoint.U_SourceFollowUp;
				
                // Traces: follow-up No copies the memo and blanks the main order fields; Yes with
                // Header copies the memo and the main order fields; Yes with AspectPoint copies
                // only the memo; Yes with any other source blanks the memo and the main order
                // fields.
                var canTakeFollowUp =  this.U_FollowUp == YesNoType.Yes;
                var canTakeFromHeader =  canTakeFollowUp && this.U_SourceFollowUp == FollowUpSource.Header;
                var canTakeFromLine =  !canTakeFollowUp || 
                                            this.U_SourceFollowUp == FollowUpSource.Header ||
                                            this.U_SourceFollowUp == FollowUpSource.AspectPoint;

                // The memo is set to an empty string rather than left as it was when the line
                // source does not apply.
                this.U_MemoFollowUp = (canTakeFromLine)? checkpoint.U_Memo : "";

                this.U_Remarks = checkpoint.U_Remarks;
                // Template order, status and priority come from the checkpoint only when it is the
                // header source; otherwise they are reset to "", 0 and "".
                this.U_TemplateMO = (canTakeFromHeader)? checkpoint.U_TemplateMainOrder : "";
                this.U_MainOrderStatus = (canTakeFromHeader) ? checkpoint.U_MainOrderStatus : 0;
                this.U_MainOrderPriority = (canTakeFromHeader) ? checkpoint.U_MainOrderPriority : "";

            }

        }
        private void OnU_AspectCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // An empty aspect is skipped and keeps its old description.
            if (string.IsNullOrEmpty(this.U_Aspect))
                return;
            try
            {
                var aspect = UdoFactoryClass.CreateDocument(Token, CylaLia.ProcessForce.API.Core.ObjectTypes.InspectionAspect) as IAspect;

                // A nonzero result leaves the current description unchanged.
                var result = aspect.GetByKey(this.U_Aspect);
                if (result == 0)
                {
                    this.U_AspectDescription = aspect.U_Description;
                }
            }
            catch (Exception)
            {
                // Any exception during the lookup clears the aspect code instead of propagating.
                this.U_Aspect = "";
            }

        }
        private void OnU_PointTypeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // An empty point type is skipped and keeps its old description.
            if (String.IsNullOrEmpty(this.U_PointType))
                return;

            try
            {
                var pointType = UdoFactoryClass.CreateDocument(Token, CylaLia.ProcessForce.API.Core.ObjectTypes.InspectionPointType) as IPointType;

                // A nonzero result leaves the current description unchanged.
                var result = pointType.GetByKey(this.U_PointType);
                if (result == 0)
                {
                    this.U_PointTypeDescription = pointType.U_Description;
                }
            }
            catch (Exception)
            {
                // Any exception during the lookup clears the point type code instead of
                // propagating.
                this.U_PointType = "";
            }
        }
        public override bool IsRowFilled()
        {
            if (this.U_TaskLineNum > 0 && !string.IsNullOrEmpty(U_CheckCode))
                return true;
            
            return false;
        }


		/// <summary>
		/// Each property goes straight to FieldDictionary under the same key as its name, and the
		/// change handler matches those names as strings, so renaming a key also needs the switch
		/// cases changed.
		/// </summary>
		public string Code { get { return this.FieldDictionary["Code"].Value; } set { this.FieldDictionary["Code"].Value = value; } }
		public int LineId { get { return this.FieldDictionary["LineId"].Value; } set { this.FieldDictionary["LineId"].Value = value; } }
		public string Object { get { return this.FieldDictionary["Object"].Value; } set { this.FieldDictionary["Object"].Value = value; } }
		public int LogInst { get { return this.FieldDictionary["LogInst"].Value; } set { this.FieldDictionary["LogInst"].Value = value; } }
		public int U_TaskLineNum { get { return this.FieldDictionary["U_TaskLineNum"].Value; } set { this.FieldDictionary["U_TaskLineNum"].Value = value; } }
		public int U_Sequence { get { return this.FieldDictionary["U_Sequence"].Value; } set { this.FieldDictionary["U_Sequence"].Value = value; } }
		public string U_CheckCode { get { return this.FieldDictionary["U_CheckCode"].Value; } set { this.FieldDictionary["U_CheckCode"].Value = value; } }
		public string U_CheckScope { get { return this.FieldDictionary["U_CheckScope"].Value; } set { this.FieldDictionary["U_CheckScope"].Value = value; } }
		/// <summary>
		/// DefaultValue gives the enum value used when a row has no stored value.
		/// </summary>
		[System.ComponentModel.DefaultValue(CheckpointType.ChecklistItem)]
		public CheckpointType U_Type { get { return this.FieldDictionary["U_Type"].Value; } set { this.FieldDictionary["U_Type"].Value = value; } }
		[System.ComponentModel.DefaultValue(YesNoType.No)]
		public YesNoType U_RequiredEntry { get { return this.FieldDictionary["U_RequiredEntry"].Value; } set { this.FieldDictionary["U_RequiredEntry"].Value = value; } }
		[System.ComponentModel.DefaultValue(YesNoType.No)]
		public YesNoType U_Done { get { return this.FieldDictionary["U_Done"].Value; } set { this.FieldDictionary["U_Done"].Value = value; } }
		public string U_MeterType { get { return this.FieldDictionary["U_MeterType"].Value; } set { this.FieldDictionary["U_MeterType"].Value = value; } }
		public string U_Aspect { get { return this.FieldDictionary["U_Aspect"].Value; } set { this.FieldDictionary["U_Aspect"].Value = value; } }
		public string U_AspectDescription { get { return this.FieldDictionary["U_AspectDescription"].Value; } set { this.FieldDictionary["U_AspectDescription"].Value = value; } }
		public string U_PointType { get { return this.FieldDictionary["U_PointType"].Value; } set { this.FieldDictionary["U_PointType"].Value = value; } }
		public string U_PointTypeDescription { get { return this.FieldDictionary["U_PointTypeDescription"].Value; } set { this.FieldDictionary["U_PointTypeDescription"].Value = value; } }
		public string U_Findings { get { return this.FieldDictionary["U_Findings"].Value; } set { this.FieldDictionary["U_Findings"].Value = value; } }
		public string U_MICode { get { return this.FieldDictionary["U_MICode"].Value; } set { this.FieldDictionary["U_MICode"].Value = value; } }
		[System.ComponentModel.DefaultValue(YesNoType.No)]
		public YesNoType U_FollowUp { get { return this.FieldDictionary["U_FollowUp"].Value; } set { this.FieldDictionary["U_FollowUp"].Value = value; } }
		/// <summary>
		/// EnumType pairs the numbers with the letter codes by position, e.g. 0 with "H" and 3 with
		/// "A".
		/// </summary>
		[System.ComponentModel.DefaultValue(FollowUpSource.Header)]
		[EnumType(new int[] { 0, 1, 2, 3 }, new string[] { "H", "F", "V", "A" }, 0)]
		public FollowUpSource U_SourceFollowUp { get { return this.FieldDictionary["U_SourceFollowUp"].Value; } set { this.FieldDictionary["U_SourceFollowUp"].Value = value; } }
		public string U_MemoFollowUp { get { return this.FieldDictionary["U_MemoFollowUp"].Value; } set { this.FieldDictionary["U_MemoFollowUp"].Value = value; } }
		public string U_Remarks { get { return this.FieldDictionary["U_Remarks"].Value; } set { this.FieldDictionary["U_Remarks"].Value = value; } }
		/// <summary>
		/// EnumType here covers only 1 to 3, mapped to "N", "R" and "D".
		/// </summary>
		[System.ComponentModel.DefaultValue(EntryType.NotSet)]
		[EnumType(new int[] { 1, 2, 3 }, new string[] { "N", "R", "D" }, 1)]
		public EntryType DS_EntryType { get { return this.FieldDictionary["DS_EntryType"].Value; } set { this.FieldDictionary["DS_EntryType"].Value = value; } }
		public string U_TemplateMO { get { return this.FieldDictionary["U_TemplateMO"].Value; } set { this.FieldDictionary["U_TemplateMO"].Value = value; } }
		/// <summary>
		/// The nine status numbers map in order to the two-letter codes, e.g. 1 with "WR" and 9
		/// with "CN".
		/// </summary>
		[System.ComponentModel.DefaultValue(MaintenanceOrderStatus.WorkRequest)]
		[EnumType(new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new string[] { "WR", "NS", "SC", "RL", "ST", "ON", "FN", "CL", "CN" }, 1)]
		public MaintenanceOrderStatus U_MainOrderStatus { get { return this.FieldDictionary["U_MainOrderStatus"].Value; } set { this.FieldDictionary["U_MainOrderStatus"].Value = value; } }
		public string U_MainOrderPriority { get { return this.FieldDictionary["U_MainOrderPriority"].Value; } set { this.FieldDictionary["U_MainOrderPriority"].Value = value; } }
		/// <summary>
		/// These DS_ fields are the ones declared as UDS in InitChild.
		/// </summary>
		public string DS_PhysicalMICode { get { return this.FieldDictionary["DS_PhysicalMICode"].Value; } set { this.FieldDictionary["DS_PhysicalMICode"].Value = value; } }
		public string DS_MeterUnit { get { return this.FieldDictionary["DS_MeterUnit"].Value; } set { this.FieldDictionary["DS_MeterUnit"].Value = value; } }
		public string DS_UoM { get { return this.FieldDictionary["DS_UoM"].Value; } set { this.FieldDictionary["DS_UoM"].Value = value; } }
	}
}
