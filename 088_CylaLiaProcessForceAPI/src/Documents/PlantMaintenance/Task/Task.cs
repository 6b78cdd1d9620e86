/*
 * Plant-maintenance task master data, stored field by field in a dictionary-backed record with two
 * child collections: checklist lines and attachments. The constructor registers the table names,
 * both child collections and a form-only data source for the duration text, and hooks value
 * changes so a new estimated duration refreshes that text. Before an add or update, Validate
 * checks the code, the class and each checklist line by checkpoint type, clearing fields that type
 * does not use, and then meter types are cleared again before the base step runs. Filling a form's
 * data sources recomputes the duration text and looks up display-only checklist values in one
 * batch query per data kind. Delete refuses when CanDelete, which asks the shared
 * plant-maintenance delete manager first, returns false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using static CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointsData;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance;
using CylaLia.Core.DI.Attributes;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task
{
    [RequireLicence(RequiredLicenceType.PF_PLANT_MANAGEMENT)]
    internal class Task : Core.UDOBean, ITask
    {
        #region Properties
        /// <summary>
        /// Task code
        /// </summary>
        public string Code
        {
            // Each scalar property below wraps an entry in FieldDictionary keyed by the same name
            // as the property, so the value lives in that dictionary and not in a backing field.
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }
        /// <summary>
        /// Task name
        /// </summary>
        public string Name
        {
            get { return FieldDictionary["Name"].Value; }
            set { FieldDictionary["Name"].Value = value; }
        }
        /// <summary>
        /// Description
        /// </summary>     
        public string U_Description
        {
            get { return FieldDictionary["U_Description"].Value; }
            set { FieldDictionary["U_Description"].Value = value; }
        }
        /// <summary>
        /// Class code
        /// </summary>
        public string U_Class
        {
            get { return FieldDictionary["U_Class"].Value; }
            set { FieldDictionary["U_Class"].Value = value; }
        }
        /// <summary>
        /// Trade code
        /// </summary>
        public string U_Trade
        {
            get { return FieldDictionary["U_Trade"].Value; }
            set { FieldDictionary["U_Trade"].Value = value; }
        }
        /// <summary>
        /// Estimated duration of the task
        /// </summary>
        [TimeSpanType]
        public System.TimeSpan U_EstimatedDuration
        {
            // OnValueChanged matches changes reported under this property's name and then
            // recomputes DS_EstimatedDurationString from this value.
            get { return FieldDictionary["U_EstimatedDuration"].Value; }
            set { FieldDictionary["U_EstimatedDuration"].Value = value; }
        }
        /// <summary>
        /// Estimated duration of the task
        /// </summary>  
        public string DS_EstimatedDurationString
        {
            // Holds the text form of U_EstimatedDuration; the constructor declares it as a user
            // data source under the alias "EstDuratDs", and UpdateEstinmatedDuration overwrites
            // it, so text set here directly is replaced on the next refresh.
            get { return FieldDictionary["DS_EstimatedDurationString"].Value; }
            set { FieldDictionary["DS_EstimatedDurationString"].Value = value; }
        }
        /// <summary>
        /// Number of people required to perform the task
        /// </summary>
        public int U_PeopleRequired
        {
            get { return FieldDictionary["U_PeopleRequired"].Value; }
            set { FieldDictionary["U_PeopleRequired"].Value = value; }
        }
        /// <summary>
        /// If task should be out  of service
        /// </summary>
        [DefaultValue(YesNoType.No)]
        public YesNoType U_OutOfService
        {
            get { return FieldDictionary["U_OutOfService"].Value; }
            set { FieldDictionary["U_OutOfService"].Value = value; }
        }
        /// <summary>
        /// Task's  language
        /// </summary>
        [DefaultValue("U")]
        public string U_Language
        {
            get { return FieldDictionary["U_Language"].Value; }
            set { FieldDictionary["U_Language"].Value = value; }
        }
        /// <summary>
        /// Print with document
        /// </summary>
        [DefaultValue(YesNoType.No)]
        public YesNoType U_PrintWithDocument
        {
            get { return FieldDictionary["U_PrintWithDocument"].Value; }
            set { FieldDictionary["U_PrintWithDocument"].Value = value; }
        }
        /// <summary>
        /// Instructions
        /// </summary>
        public string U_Instructions
        {
            get { return FieldDictionary["U_Instructions"].Value; }
            set { FieldDictionary["U_Instructions"].Value = value; }
        }
        /// <summary>
        /// Remarks
        /// </summary>
        public string U_Remarks
        {
            get { return FieldDictionary["U_Remarks"].Value; }
            set { FieldDictionary["U_Remarks"].Value = value; }
        }
        /// <summary>
        /// Checklists associated with the task
        /// </summary>
        public IChecklist Checklists
        {
            // Indexes Childs by the key the constructor registered; the as casts make the getter
            // return null when the current child is not an IChecklist, and the setter store null
            // when the value is not a ChildBeans.
            get { return Childs["CT_PF_TSK1"].CurrentChild as IChecklist; }
            set { Childs["CT_PF_TSK1"].CurrentChild = value as Core.ChildBeans; }
        }

        /// <summary>
        /// Attachments associated with the task
        /// </summary>
        public IAttachment Attachments
        {
            // Same pattern as Checklists, using the attachment child collection key.
            get { return Childs["CT_PF_TSK4"].CurrentChild as IAttachment; }
            set { Childs["CT_PF_TSK4"].CurrentChild = value as Core.ChildBeans; }
        }
        #endregion

        #region Constructors
        public Task() : base()
        {
            this.NewMechanism = true;
            this.DocumentType = CylaLia.ProcessForce.API.Core.UDOTypes.MasterData;
            // ChildDictionary and Childs share the keys CT_PF_TSK1 and CT_PF_TSK4, and the
            // Checklists and Attachments properties index Childs by those same strings, so
            // renaming a key means changing every one of these places.
            this.ChildDictionary = new Dictionary<string, string>();
            this.ChildDictionary.Add("CT_PF_TSK1", "CT_PF_TSK1");
            this.ChildDictionary.Add("CT_PF_TSK4", "CT_PF_TSK4");
            this.UDOCode = "CT_PF_Task";
            this.TableName = "CT_PF_OTSK";
            this.List_DynamicFields = new Dictionary<string, string>();
            this.Childs = new Dictionary<string, Core.ChildBeans>();
            // Each child collection gets this task as its parent, passed as the second constructor
            // argument.
            this.Childs.Add("CT_PF_TSK1", new Checklist(true, this));
            this.Childs.Add("CT_PF_TSK4", new Attachment(true, this));
            CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration EstimatedDuration = new CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration("DS_EstimatedDurationString", "EstDuratDs", typeof(string));
            this.UDSDeclaration.Add(EstimatedDuration);
            // Subscribed last, after the children and the data source declaration exist.
            ValueChanged += OnValueChanged;
        }

        /// <summary>
        /// Only U_EstimatedDuration is acted on; changes reported under any other property name
        /// fall to the default branch and are ignored.
        /// </summary>
        void OnValueChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            var property = eventArgs.PropertyName;
            switch (property)
            {
                case nameof(U_EstimatedDuration):
                    OnEstimatedDurationChanged(sender, eventArgs);
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Adapter with an EventArgs signature that leads to the same recomputation used when form
        /// data sources are filled.
        /// </summary>
        void OnEstimatedDurationChanged(object sender, EventArgs e)
        {
            UpdateEstinmatedDuration();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Before Add event
        /// </summary>
        /// <returns>true - if no error, otherwise false</returns>
        protected override bool BeforeAdd()
        {
            try
            {
                // Validate throws on the first problem, so neither the clearing step nor
                // base.BeforeAdd runs for invalid data; the bare throw below rethrows with the
                // original stack trace.
                this.Validate();
                ClearChecklistsFieldsBasedOnCheckpointType();
                return base.BeforeAdd();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Before Update event
        /// </summary>
        /// <returns></returns>
        protected override bool BeforeUpdate()
        {
            try
            {
                // Same order as BeforeAdd: validate, clear meter types, then the base update.
                Validate();
                ClearChecklistsFieldsBasedOnCheckpointType();
                return base.BeforeUpdate();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Empties U_MeterType on every line whose type is ChecklistItem, Question, Quantitative,
        /// Qualitative or Inspection; MeterReading lines keep it, and types not listed are left
        /// untouched.
        /// </summary>
        void ClearChecklistsFieldsBasedOnCheckpointType()
        {
            // The foreach casts each element to the concrete Checklist, so an element of another
            // type throws InvalidCastException.
            foreach (Checklist checkList in Checklists)
            {
                switch (checkList.U_Type)
                {
                    case CheckpointType.ChecklistItem:
                    case CheckpointType.Question:
                    case CheckpointType.Quantitative:
                    case CheckpointType.Qualitative:
                        {
                            checkList.U_MeterType = "";
                            break;
                        }
                    case CheckpointType.Inspection:
                        {
                            checkList.U_MeterType = "";
                            break;
                        }
                    case CheckpointType.MeterReading:
                        {
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Fills all user data sources
        /// </summary>
        /// <param name="form">Form object</param>
        public override void FillAllUserDataSource(SAPbouiCOM.Form form)
        {
            try
            {
                // The base call runs first so the task and its lines are loaded before the derived
                // duration text and checklist display values are computed from them.
                base.FillAllUserDataSource(form);
                UpdateEstinmatedDuration();
                UpdateChecklistDataSources();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void UpdateChecklistDataSources()
        {
            // Codes are gathered distinct across all lines so each data kind is fetched in one
            // query; for example, meter types A, A and B give ["A","B"] and a single MetersData
            // call.
            List<string> meterTypeCodes = Checklists.Where(x => !string.IsNullOrWhiteSpace(x.U_MeterType)).Select(x => x.U_MeterType).Distinct().ToList();
            // Only Quantitative lines contribute template codes, because only that case below
            // reads a unit of measure from a template.
            List<string> checkpointTemplateCodes = Checklists.Where(x => !string.IsNullOrWhiteSpace(x.U_CheckCode) && x.U_Type == CheckpointType.Quantitative).Select(x => x.U_CheckCode).Distinct().ToList();

            // When no codes were gathered, an empty list is used and no query object is created.
            List<CheckpointData> meters = meterTypeCodes.Count > 0 ? (new MetersData(this.Token, meterTypeCodes)).Meters : new List<CheckpointData>();
            List<CheckpointData> checkpointTemplates = checkpointTemplateCodes.Count > 0 ? (new CheckPointTemplatesData(this.Token, checkpointTemplateCodes)).CheckPointTemplates : new List<CheckpointData>();

            foreach (IChecklist checkList in Checklists)
            {
                string unit = "";
                string uom = "";
                string physcialMiCode = "";
                MeterReading.EntryType entryType = MeterReading.EntryType.NotSet;

                switch (checkList.U_Type)
                {
                    case CheckpointType.Quantitative:
                        if (checkpointTemplates.Count > 0)
                        {
                            // The first template whose code equals the line's U_CheckCode supplies
                            // the unit of measure; with no match, uom stays empty.
                            var cp = checkpointTemplates.Where(x => x.CheckpointTemplateCode == checkList.U_CheckCode).FirstOrDefault();
                            if (cp != null)
                            {
                                uom = cp.UnitOfMeasure;
                            }
                        }
                        break;
                    case CheckpointType.MeterReading:
                        if (meters.Count > 0)
                        {
                            // Prefers a meter matching both meter type and MI code, then falls
                            // back to one with the same meter type and an empty MICode; for
                            // example, type T with MI code M1 uses (T, M1) if listed, otherwise
                            // (T, "").
                            var meter = meters.Where(x => x.MeterType == checkList.U_MeterType && x.MICode == checkList.U_MICode).FirstOrDefault();
                            if (meter == null)
                            {
                                meter = meters.Where(x => x.MeterType == checkList.U_MeterType && x.MICode == "").FirstOrDefault();
                            }

                            // Entry type, meter unit and physical MI code are taken together from
                            // one matched meter; with no match, all three stay at NotSet and
                            // empty.
                            if (meter != null)
                            {
                                entryType = meter.EntryType;
                                unit = meter.MeterUnit;
                                physcialMiCode = meter.PhysicalMICode;
                            }
                        }
                        break;
                }
                // All four display fields are written for every line, so lines of other types or
                // without a match are reset to NotSet and empty strings rather than keeping stale
                // values.
                checkList.DS_EntryType = entryType;
                checkList.DS_MeterUnit = unit;
                // After this, the unit of measure goes straight into the line's FieldDictionary
                // under "DS_UoM", which needs the line cast to the concrete Checklist.
                checkList.DS_PhysicalMICode = physcialMiCode;
                ((Checklist)checkList).FieldDictionary["DS_UoM"].Value = uom;
            }
        }

        /// <summary>
        /// Deletes the document
        /// </summary>
        /// <returns>0 if success, otherwise error code</returns>
        public override int Delete()
        {
            try
            {
                // Refusal is reported by throwing a translated message that includes the task
                // code, not by returning an error code.
                if (!CanDelete())
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_Task_CannotDeleteThisEntry", this.Code));
                }
                return base.Delete();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region Validate

        private void Validate()
        {
            // Only null or empty is rejected here; a code of only whitespace passes this check.
            if (String.IsNullOrEmpty(this.Code))
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Task_CodeIsNotDefinedError"));
            }

            // A blank class is allowed; a non-blank one must appear in the list
            // MaintenanceOrderTools.GetClasses returns for the "TS" argument, which is fetched on
            // each validation.
            if (!String.IsNullOrWhiteSpace(this.U_Class))
            {
                List<String> classes = MaintenanceOrderTools.GetClasses(Token, "TS");
                if (!classes.Contains(this.U_Class))
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_PlantMaintenance_ClassCodeIsIncorrect", this.U_Class));
                }
            }

            // Fields are cleared in place while looping, so lines before a failing one are already
            // modified when the exception propagates.
            foreach (Checklist checkList in Checklists)
            {
                switch (checkList.U_Type)
                {
                    // Inspection lines drop the meter type and need an MI code, an aspect and a
                    // point type; the error message names the task code and the line's check code.
                    case CheckpointType.Inspection:
                        {
                            checkList.U_MeterType = "";
                            if (String.IsNullOrWhiteSpace(checkList.U_MICode))
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Checkpoint_MICodeInCheckpointIsNotDefinedError", this.Code, checkList.U_CheckCode));
                            }

                            if (String.IsNullOrWhiteSpace(checkList.U_Aspect))
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Checkpoint_AspectInCheckpointIsEmptyError", this.Code, checkList.U_CheckCode));
                            }

                            if (String.IsNullOrWhiteSpace(checkList.U_PointType))
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Checkpoint_PointTypeInCheckpointIsEmptyError", this.Code, checkList.U_CheckCode));
                            }
                            break;
                        }
                    // Meter-reading lines drop aspect and point type and need an MI code and a
                    // meter type, which UpdateChecklistDataSources later uses to find the meter.
                    case CheckpointType.MeterReading:
                        {
                            checkList.U_Aspect = "";
                            checkList.U_PointType = "";
                            if (String.IsNullOrWhiteSpace(checkList.U_MICode))
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Checkpoint_MICodeInCheckpointIsNotDefinedError", this.Code, checkList.U_CheckCode));
                            }

                            if (String.IsNullOrWhiteSpace(checkList.U_MeterType))
                            {
                                throw new Exception(Translation.GetTranslatedMessage("CT_PF_Checkpoint_EmTypeInCheckpointIsEmptyError", this.Code, checkList.U_CheckCode));
                            }
                            break;
                        }
                    default:
                        {
                            // Every other checkpoint type needs none of these three fields, so all
                            // three are emptied.
                            checkList.U_Aspect = "";
                            checkList.U_PointType = "";
                            checkList.U_MeterType = "";
                            break;
                        }
                }
            }
        }
        #endregion

        /// <summary>
        /// Determines whether this instance can delete.
        /// </summary>
        /// <returns> 
        /// true - allows the delete
        /// false - prevents the delete, returns an error message when called with UI
        /// 
        /// </returns>
        public override bool CanDelete()
        {
            // The delete manager returns a nullable bool: a value decides the result, and null
            // falls through to the base rule.
            var res = Common.PlantMaintenanceDeleteManager.CanDelete(this.Token, this.Code, API.Core.ObjectTypes.Task);
            if (res.HasValue)
            {
                return res.Value;
            }
            return base.CanDelete();
        }

        private void UpdateEstinmatedDuration()
        {
            // Called from OnEstimatedDurationChanged and from FillAllUserDataSource, so the text
            // follows the duration in both paths.
            DS_EstimatedDurationString = MaintenanceOrderTools.ConvertTimeSpanAsString(U_EstimatedDuration);
        }
    }
}
