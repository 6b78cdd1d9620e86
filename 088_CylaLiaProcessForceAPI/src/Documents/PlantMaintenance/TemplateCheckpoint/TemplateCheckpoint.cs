/*
 * Holds one plant-maintenance template checkpoint record: its header fields, a findings child
 * table and a value-ranges child table, all stored through the base FieldDictionary and Childs
 * collections. The constructor registers both children, two string form data sources and a
 * ValueChanged handler. That handler dispatches on the property name, so that setting the item
 * code, class, category or order template copies data from the related document. Class and
 * category changes also rebuild the findings rows from the database and recompute the entry-type
 * and unit data sources. BeforeAdd and BeforeUpdate run Validate and then ClearUoMField, and
 * Delete is refused when CanDelete is false.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.CommonMasterData.Category;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;
using PropertyChangedEventArgs = CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint
{
    /// <summary>
    /// Each property reads and writes the FieldDictionary entry whose key is the field name.
    /// OnValueChanged switches on these same strings, so a key and its case label have to stay
    /// identical.
    /// </summary>
    [RequireLicence(RequiredLicenceType.PlantMaintenance)]
    class TemplateCheckpoint : UDOBean, ITemplateCheckpoint
    {
        #region Properties

        #region TemplateCheckpoint Fields

        /// <summary>
        /// Code is the record key: Validate requires it, and CanDelete and the Delete error message
        /// use it.
        /// </summary>
        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        public string Name { get { return FieldDictionary["Name"].Value; } set { FieldDictionary["Name"].Value = value; } }

        /// <summary>
        /// Validate rejects an empty scope for every checkpoint type.
        /// </summary>
        public string U_CheckScope { get { return FieldDictionary["U_CheckScope"].Value; } set { FieldDictionary["U_CheckScope"].Value = value; } }
        /// <summary>
        /// U_Type decides which of the fields below Validate requires or blanks, and which values
        /// UpdateDatasourcesEntryTypeAndUoM computes.
        /// </summary>
        [DefaultValue(CheckpointType.ChecklistItem)]
        public CheckpointType U_Type { get { return FieldDictionary["U_Type"].Value; } set { FieldDictionary["U_Type"].Value = value; } }
        /// <summary>
        /// Setting the class rebuilds the findings rows. The class is also set automatically when
        /// an item code or category is found.
        /// </summary>
        public string U_MIClass { get { return FieldDictionary["U_MIClass"].Value; } set { FieldDictionary["U_MIClass"].Value = value; } }
        public string U_MICategory { get { return FieldDictionary["U_MICategory"].Value; } set { FieldDictionary["U_MICategory"].Value = value; } }
        /// <summary>
        /// Setting the item code loads that maintainable item and copies its description, category
        /// and class into the three fields around it.
        /// </summary>
        public string U_MICode { get { return FieldDictionary["U_MICode"].Value; } set { FieldDictionary["U_MICode"].Value = value; } }
        public string U_MIName { get { return FieldDictionary["U_MIName"].Value; } set { FieldDictionary["U_MIName"].Value = value; } }
        /// <summary>
        /// Required for MeterReading checkpoints. Validate blanks it for every other type.
        /// </summary>
        public string U_MeterType { get { return FieldDictionary["U_MeterType"].Value; } set { FieldDictionary["U_MeterType"].Value = value; } }

        /// <summary>
        /// Aspect and point type are required for Inspection checkpoints and blanked for every
        /// other type. For Inspection, the aspect code also selects the unit shown in DS_MeterUnit.
        /// </summary>
        public string U_Aspect { get { return FieldDictionary["U_Aspect"].Value; } set { FieldDictionary["U_Aspect"].Value = value; } }
        public string U_AspectDescription { get { return FieldDictionary["U_AspectDescription"].Value; } set { FieldDictionary["U_AspectDescription"].Value = value; } }
        public string U_PointType { get { return FieldDictionary["U_PointType"].Value; } set { FieldDictionary["U_PointType"].Value = value; } }
        public string U_PointTypeDescription { get { return FieldDictionary["U_PointTypeDescription"].Value; } set { FieldDictionary["U_PointTypeDescription"].Value = value; } }

        /// <summary>
        /// Kept only for Quantitative checkpoints, where it becomes DS_MeterUnit. ClearUoMField
        /// empties it on save for any other type.
        /// </summary>
        public string U_UoM { get { return FieldDictionary["U_UoM"].Value; } set { FieldDictionary["U_UoM"].Value = value; } }

        public string U_Remarks { get { return FieldDictionary["U_Remarks"].Value; } set { FieldDictionary["U_Remarks"].Value = value; } }
        [DefaultValue(YesNoType.No)]
        public YesNoType U_RequiredEntry { get { return FieldDictionary["U_RequiredEntry"].Value; } set { FieldDictionary["U_RequiredEntry"].Value = value; } }
        [DefaultValue(YesNoType.No)]
        public YesNoType U_Done { get { return FieldDictionary["U_Done"].Value; } set { FieldDictionary["U_Done"].Value = value; } }
        [DefaultValue(YesNoType.No)]
        public YesNoType U_FollowUp { get { return FieldDictionary["U_FollowUp"].Value; } set { FieldDictionary["U_FollowUp"].Value = value; } }
        /// <summary>
        /// The two arrays pair by position, Header with "H" through AspectPoint with "A", so a new
        /// value needs an entry at the same index in both.
        /// </summary>
        [DefaultValue(FollowUpSource.Header)]
        [EnumType(new[] { (int)FollowUpSource.Header, (int)FollowUpSource.Findings, (int)FollowUpSource.Values, (int)FollowUpSource.AspectPoint }, new[] { "H", "F", "V", "A" }, (int)FollowUpSource.Header)]
        public FollowUpSource U_SourceFollowUp { get { return FieldDictionary["U_SourceFollowUp"].Value; } set { FieldDictionary["U_SourceFollowUp"].Value = value; } }

        /// <summary>
        /// When an order template is chosen, its priority is copied and the status is reset to
        /// WorkRequest.
        /// </summary>
        public string U_TemplateMainOrder { get { return FieldDictionary["U_TemplateMainOrder"].Value; } set { FieldDictionary["U_TemplateMainOrder"].Value = value; } }
        /// <summary>
        /// Nine enum values pair by position with nine codes, so both lists must keep the same
        /// order and length.
        /// </summary>
        [DefaultValue(MaintenanceOrderStatus.WorkRequest)]
        [EnumType(new[]
        {
                (int) MaintenanceOrderStatus.WorkRequest,
                (int) MaintenanceOrderStatus.NotScheduled,
                (int) MaintenanceOrderStatus.Scheduled,
                (int) MaintenanceOrderStatus.Released,
                (int) MaintenanceOrderStatus.Started,
                (int) MaintenanceOrderStatus.OnHold,
                (int) MaintenanceOrderStatus.Finished,
                (int) MaintenanceOrderStatus.Closed,
                (int) MaintenanceOrderStatus.Cancelled
        }, new[]
                {
                        "WR",
                        "NS",
                        "SC",
                        "RL",
                        "ST",
                        "ON",
                        "FN",
                        "CL",
                        "CN",
                }, (int)MaintenanceOrderStatus.WorkRequest
        )]
        public MaintenanceOrderStatus U_MainOrderStatus { get { return FieldDictionary["U_MainOrderStatus"].Value; } set { FieldDictionary["U_MainOrderStatus"].Value = value; } }
        public string U_MainOrderPriority { get { return FieldDictionary["U_MainOrderPriority"].Value; } set { FieldDictionary["U_MainOrderPriority"].Value = value; } }

        public string U_Memo { get { return FieldDictionary["U_Memo"].Value; } set { FieldDictionary["U_Memo"].Value = value; } }

        #endregion TemplateCheckpoint Fields

        #region Childs

        /// <summary>
        /// Both child properties index Childs by the table keys registered in the constructor, and
        /// the setters accept only ChildBeans instances.
        /// </summary>
        public IFindings Findings { get { return Childs["CT_PF_TCH1"].CurrentChild as IFindings; } set { Childs["CT_PF_TCH1"].CurrentChild = value as ChildBeans; } }
        public ICheckPointValues CheckPointValues { get { return Childs["CT_PF_TCH2"].CurrentChild as ICheckPointValues; } set { Childs["CT_PF_TCH2"].CurrentChild = value as ChildBeans; } }

        #endregion Childs

        #region DataSource

        /// <summary>
        /// The DS_ values are form-side fields, not stored columns.
        /// UpdateDatasourcesEntryTypeAndUoM recomputes DS_EntryType and DS_MeterUnit.
        /// </summary>
        [DefaultValue(EntryType.NotSet)]
        [EnumType(new[]
                {
                        (int) EntryType.NotSet,
                        (int) EntryType.Reading,
                        (int) EntryType.Difference
                }, new[]
                {
                        "N",
                        "R",
                        "D"
                }, (int)EntryType.NotSet)]
        public EntryType DS_EntryType { get { return FieldDictionary["DS_EntryType"].Value; } set { FieldDictionary["DS_EntryType"].Value = value; } }

        public string DS_PhysicalMICode { get { return FieldDictionary["DS_PhysicalMICode"].Value; } set { FieldDictionary["DS_PhysicalMICode"].Value = value; } }

        public string DS_MeterUnit { get { return FieldDictionary["DS_MeterUnit"].Value; } set { FieldDictionary["DS_MeterUnit"].Value = value; } }

        #endregion DataSource

        #endregion Properties

        /// <summary>
        /// The constructor sets the object and table names, wires the two child tables, declares
        /// the form data sources and subscribes the change handler.
        /// </summary>
        public TemplateCheckpoint()
        {
            NewMechanism = true;
            UDOCode = "CT_PF_TempCheck";
            TableName = "CT_PF_OTCH";

            // The keys are the child table names; the Findings and CheckPointValues properties
            // look up their rows by these strings.
            Childs = new Dictionary<string, ChildBeans>(2)
                     {
                             {"CT_PF_TCH1", new Findings(true, this)},
                             {"CT_PF_TCH2", new CheckPointValues(true, this)},
                     };

            ChildDictionary = new Dictionary<string, string>(2)
                              {
                                      {"CT_PF_TCH1", "CT_PF_TCH1"},
                                      {"CT_PF_TCH2", "CT_PF_TCH2"}
                              };

            // Declares the string form data sources that back DS_EntryType and DS_MeterUnit.
            UDSDeclaration observationEntryDS = new UDSDeclaration("DS_EntryType", "EntryTypDs", typeof(string));
            UDSDeclaration.Add(observationEntryDS);
            UDSDeclaration uomDS = new UDSDeclaration("DS_MeterUnit", "UoMDs", typeof(string));
            UDSDeclaration.Add(uomDS);

            // Only the four properties listed in OnValueChanged react to changes; assigning any
            // other field has no side effect here.
            ValueChanged += OnValueChanged;
        }

        #region method

        /// <summary>
        /// Routes a change to its handler by property name. Names without a case are ignored.
        /// </summary>
        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_MICode":
                    OnU_MICodeChanged(sender, eventArgs);
                    break;

                case "U_MIClass":
                    OnU_MIClassChanged(sender, eventArgs);
                    break;

                case "U_MICategory":
                    OnU_MICategoryChanged(sender, eventArgs);
                    break;

                case "U_TemplateMainOrder":
                    OnU_TemplateMainOrderChanged(sender, eventArgs);
                    break;
            }
        }

        /// <summary>
        /// An empty code does nothing. A lookup result of 0 counts as found, and only then are the
        /// name, category and class copied; any other result leaves them untouched. If creating or
        /// reading the item throws, the code is blanked instead of the error propagating.
        /// </summary>
        private void OnU_MICodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_MICode)) return;

            try
            {
                IMaintainableItem physicalItem = (UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintainableItem) as IMaintainableItem);

                if (physicalItem.GetByKey(U_MICode) == 0)
                {
                    U_MIName = physicalItem.U_Description;
                    U_MICategory = physicalItem.U_MICategory;
                    U_MIClass = physicalItem.U_MIClass;
                }
            }
            catch (Exception)
            {
                U_MICode = "";
            }
        }

        /// <summary>
        /// Clearing the class leaves the existing findings and data sources as they are. A
        /// non-empty class rebuilds the findings for it and refreshes the data sources.
        /// </summary>
        private void OnU_MIClassChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_MIClass)) return;

            ImportFindings();
            UpdateDatasourcesEntryTypeAndUoM();
        }

        /// <summary>
        /// When the category is found, its class code replaces U_MIClass. Findings import and the
        /// data-source refresh run whether or not the lookup succeeded. Any exception blanks the
        /// category.
        /// </summary>
        private void OnU_MICategoryChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_MICategory)) return;

            try
            {
                ICategory category = (UdoFactoryClass.CreateDocument(Token, ObjectTypes.Category) as ICategory);

                if (category.GetByKey(U_MICategory) == 0) U_MIClass = category.U_ClassCode;

                ImportFindings();
                UpdateDatasourcesEntryTypeAndUoM();
            }
            catch (Exception)
            {
                U_MICategory = "";
            }
        }

        /// <summary>
        /// Only a found template (result 0) changes the priority and status. An exception blanks
        /// the template code.
        /// </summary>
        private void OnU_TemplateMainOrderChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_TemplateMainOrder)) return;

            try
            {
                IMaintenanceOrderTemplate maintenanceOrderTemplate = (UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintenanceOrderTemplate) as IMaintenanceOrderTemplate);

                if (maintenanceOrderTemplate.GetByKey(U_TemplateMainOrder) == 0)
                {
                    U_MainOrderPriority = maintenanceOrderTemplate.U_MOPriority;
                    U_MainOrderStatus = MaintenanceOrderStatus.WorkRequest;
                }
            }
            catch (Exception)
            {
                U_TemplateMainOrder = "";
            }
        }

        /// <summary>
        /// Validate signals failure by throwing, so this method returns true or rethrows and never
        /// returns false. Validate also blanks fields that do not apply to U_Type, so the saved
        /// values can differ from those the user set.
        /// </summary>
        protected override bool BeforeAdd()
        {
            try
            {
                Validate();
                ClearUoMField();
                return true;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Update goes through the same checks and field clearing as add.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            try
            {
                Validate();
                ClearUoMField();
                return true;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// CanDelete is checked before the base delete. A refusal throws a translated message
        /// naming the record's Code.
        /// </summary>
        public override int Delete()
        {
            try
            {
                if (!CanDelete())
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_TemplateCheckpoint_CannotDeleteThisEntry", Code));

                return base.Delete();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// The base fill runs first; recomputing afterwards makes the entry type and unit follow
        /// the current field values.
        /// </summary>
        public override void FillAllUserDataSource(SAPbouiCOM.Form form)
        {
            try
            {
                base.FillAllUserDataSource(form);
                UpdateDatasourcesEntryTypeAndUoM();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Checks run in a fixed order: code, scope, the type-specific fields, class membership,
        /// class/category consistency, then value intervals. The first failure throws and stops the
        /// rest.
        /// </summary>
        private void Validate()
        {
            if (string.IsNullOrEmpty(Code)) throw new Exception(Translation.GetTranslatedMessage("CT_PF_TemplateCheckpoint_CodeIsNotDefinedError"));

            if (string.IsNullOrEmpty(U_CheckScope)) throw new Exception(Translation.GetTranslatedMessage("CT_PF_TemplateCheckpoint_CheckScopeIsNotDefinedError"));

            // Fields that belong to another type are blanked before the required-field checks, so
            // switching a checkpoint's type discards the old type's data on save.
            switch (U_Type)
            {
                case CheckpointType.Inspection:
                    {
                        U_MeterType = "";

                        if (string.IsNullOrWhiteSpace(U_MICode)) throw new Exception(Translation.GetTranslatedMessage("CT_PF_MeterReading_MICodeIsNotDefinedError"));
                        if (string.IsNullOrWhiteSpace(U_Aspect)) throw new Exception(Translation.GetTranslatedMessage("CT_PF_TemplateCheckpoint_AspectIsEmptyError"));
                        if (string.IsNullOrWhiteSpace(U_PointType)) throw new Exception(Translation.GetTranslatedMessage("CT_PF_TemplateCheckpoint_PointTypeIsEmptyError"));
                    }
                    break;

                case CheckpointType.MeterReading:
                    {
                        U_Aspect = "";
                        U_PointType = "";

                        if (string.IsNullOrWhiteSpace(U_MICode)) throw new Exception(Translation.GetTranslatedMessage("CT_PF_MeterReading_MICodeIsNotDefinedError"));
                        if (string.IsNullOrWhiteSpace(U_MeterType)) throw new Exception(Translation.GetTranslatedMessage("CT_PF_TemplateCheckpoint_EmTypeIsEmptyError"));
                    }
                    break;
                // ChecklistItem, Quantitative and any other type keep none of the meter, aspect or
                // point-type values.
                default:
                    {
                        U_Aspect = "";
                        U_PointType = "";
                        U_MeterType = "";
                    }
                    break;
            }

            // A non-empty class must appear in the list returned for "MI"; an empty class skips
            // this check.
            if (!string.IsNullOrWhiteSpace(U_MIClass) && !MaintenanceOrderTools.GetClasses(Token, "MI").Contains(U_MIClass))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_PlantMaintenance_ClassCodeIsIncorrect", U_MIClass));

            // The message key passed here is the one reported when the class/category check fails.
            MaintenanceOrderTools.CheckClassAndCategoryCode(Token, U_MICategory, U_MIClass, "CT_PF_MaintainableItem_MIClassIsNotDefinedError");

            ValidateValuesIntervals();
        }

        /// <summary>
        /// Row numbers count every row, filled or not, so messages refer to the row's position in
        /// the table. Each filled row needs From strictly below To. Ranges are compared as
        /// half-open intervals, so touching ends are allowed. For example, 1–5 and 5–10 pass
        /// because 5 &lt; 5 is false. Rows 1–5 and 4–8 fail because 1 &lt; 8 and 4 &lt; 5, and the
        /// message names rows 1 and 2.
        /// </summary>
        private void ValidateValuesIntervals()
        {
            List<ValueLine> allValues = new List<ValueLine>();
            int rowNumber = 0;
            foreach (ICheckPointValues row in CheckPointValues)
            {
                rowNumber += 1;

                if (!(row as ChildBeans).IsRowFilled()) continue;

                if (row.U_RangeValueFrom >= row.U_RangeValueTo) throw new Exception(Translation.GetTranslatedMessage("CT_PF_TemplateCheckpoint_ValueToIsLessThanValueFrom", rowNumber, row.U_RangeValueTo, row.U_RangeValueFrom));

                foreach (var existedRow in allValues)
                {
                    if (existedRow.ValueFrom < row.U_RangeValueTo && row.U_RangeValueFrom < existedRow.ValueTo)
                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_TemplateCheckpoint_IntervalsAreOverlapped", existedRow.RowNumber, rowNumber));
                }

                allValues.Add(new ValueLine(rowNumber, row.U_RangeValueFrom, row.U_RangeValueTo));
            }
        }

        /// <summary>
        /// A null answer from the delete manager is treated as permission to delete; exceptions
        /// propagate.
        /// </summary>
        public override bool CanDelete()
        {
            try
            {
                bool? result = PlantMaintenanceDeleteManager.CanDelete(Token, Code, ObjectTypes.TemplateCheckpoint);

                return result.HasValue ? result.Value : true;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        #region Update of DataSources

        /// <summary>
        /// Both results start as NotSet and an empty string, and both data sources are always
        /// written. For MeterReading, the meter entry for this meter type and item code is
        /// preferred, then the entry for this type with an empty item code. If neither exists, the
        /// defaults stay. Inspection sets only the unit, looked up by aspect code. Quantitative
        /// copies U_UoM. Other types write the defaults.
        /// </summary>
        public void UpdateDatasourcesEntryTypeAndUoM()
        {
            try
            {
                EntryType entryType = EntryType.NotSet;
                string uoM = "";

                switch (U_Type)
                {
                    case CheckpointType.MeterReading:
                        {
                            if (!string.IsNullOrWhiteSpace(U_MeterType))
                            {
                                var metersData = new CheckpointsData.MetersData(Token, U_MeterType).Meters;
                                var meterData = metersData.Where(((CheckpointsData.CheckpointData x) => x.MeterType == U_MeterType && x.MICode == U_MICode)).FirstOrDefault();
                                if (meterData == null) meterData = metersData.Where(((CheckpointsData.CheckpointData x) => x.MeterType == U_MeterType && x.MICode == "")).FirstOrDefault();

                                if (meterData != null)
                                {
                                    entryType = meterData.EntryType;
                                    uoM = meterData.MeterUnit;
                                }
                            }
                            break;
                        }
                    case CheckpointType.Inspection:
                        {
                            if (!string.IsNullOrWhiteSpace(U_Aspect)) uoM = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OIAS", "U_MeterUnit", "Code", U_Aspect);
                            break;
                        }
                    case CheckpointType.Quantitative:
                        {
                            uoM = U_UoM;
                        }
                        break;
                }

                DS_EntryType = entryType;
                DS_MeterUnit = uoM;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs after Validate on every save. Only Quantitative checkpoints keep a unit of measure.
        /// </summary>
        private void ClearUoMField()
        {
            if (U_Type != CheckpointType.Quantitative) U_UoM = "";
        }

        #endregion Update of DataSources

        /// <summary>
        /// Rebuilds the findings rows from the database list for the current class and category.
        /// The selection, template order, status, priority and memo are carried over from existing
        /// rows that match by FindingRepresentation.Equals. Rows whose code is no longer returned
        /// are dropped. Returns true or rethrows.
        /// </summary>
        internal bool ImportFindings()
        {
            try
            {
                // This is a deferred query over the live rows, so it is re-read on each use inside
                // the loop below. It must be used up before the rows are deleted.
                var newFindings = Findings.Where(f => !string.IsNullOrEmpty(f.U_FindCode))
                                    .Select(f => new FindingRepresentation(f.U_FindCode,
                                                                           f.U_Description,
                                                                           f.U_MIClass,
                                                                           f.U_MICategory,
                                                                           f.U_General == YesNoType.Yes,
                                                                           f.U_TemplateMO,
                                                                           f.U_MOStatus,
                                                                           f.U_MOPriority,
                                                                           f.U_Memo,
                                                                           f.U_Select == YesNoType.Yes));

                // Database values supply the code, description, class, category and general flag;
                // only the user-chosen settings come from the current rows.
                var commonFindings = GetFindigsFromDatabase();

                foreach (var impFind in commonFindings)
                {
                    var currFind = newFindings.Where((find) => find.Equals(impFind)).FirstOrDefault();
                    if (currFind != null)
                    {
                        impFind.Selected = currFind.Selected;
                        impFind.TemplateMO = currFind.TemplateMO;
                        impFind.MOStatus = currFind.MOStatus;
                        impFind.MOPriority = currFind.MOPriority;
                        impFind.MemoFolluwUp = currFind.MemoFolluwUp;
                    }
                }

                // Deleting from the last position to the first keeps each remaining position valid
                // while rows are removed.
                for (int row = Findings.Count; row > 0; row--) Findings.DelRowAtPos(row - 1);

                foreach (var current in commonFindings)
                {
                    // Each finding is written into the last line and then Add is called, so the
                    // rows follow the order the query returned them in.
                    Findings.SetCurrentLine(Findings.Count - 1);
                    var currentLine = Findings as Findings;
                    currentLine.U_FindCode = current.Code;
                    currentLine.U_Description = current.Description;
                    currentLine.U_MIClass = current.ClassCode;
                    currentLine.U_MICategory = current.CategoryCode;
                    currentLine.U_TemplateMO = current.TemplateMO;
                    currentLine.U_MOStatus = current.MOStatus;
                    currentLine.U_MOPriority = current.MOPriority;
                    currentLine.U_Memo = current.MemoFolluwUp;
                    currentLine.U_General = current.General ? YesNoType.Yes : YesNoType.No;
                    currentLine.U_Select = current.Selected ? YesNoType.Yes : YesNoType.No;

                    Findings.Add();
                }

                return true;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// The WHERE clause is built in stages. With no class there is no filter, so every finding
        /// is read. A class alone filters by class only. The category is added only on top of a
        /// class filter. The general OR is added only after a category clause. For class C1 and
        /// category K the text ends "class C1 AND category K OR general Y", which SQL evaluates as
        /// (class AND category) OR general. Single quotes are doubled before the values are
        /// inserted.
        /// </summary>
        private List<FindingRepresentation> GetFindigsFromDatabase()
        {
            List<FindingRepresentation> result = new List<FindingRepresentation>();

            var queryMachineryClass = string.IsNullOrWhiteSpace(U_MIClass) ? "" : string.Format(@" WHERE ""U_ClassCode""=N'{0}'", U_MIClass.Replace("'", "''"));
            var queryCategory = string.IsNullOrWhiteSpace(queryMachineryClass) || string.IsNullOrWhiteSpace(U_MICategory) ? "" : string.Format(@" AND ""U_CategoryCode""=N'{0}'", U_MICategory.Replace("'", "''"));
            var queryGeneral = string.IsNullOrWhiteSpace(queryCategory) ? "" : string.Format(@" OR ""U_General""=N'Y'", U_MIClass);

            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = string.Format("{0}{1}{2}{3}", CheckpointsDataQueries.GetFindings, queryMachineryClass, queryCategory, queryGeneral);

            using (CTRecordset recordset = queryManager.Execute(Token))
            {
                // An empty result returns the empty list at once.
                int rowCount = (int)recordset.RecordCount;
                if (rowCount == 0) return result;

                for (int i = 0; i < rowCount; i++)
                {
                    var code = recordset.Fields.Item("Code").Value;

                    // Rows with a blank code are skipped, and a row whose fields fail to read is
                    // left out silently. MoveNext still runs for both, so the loop visits each row
                    // exactly once.
                    if (!(string.IsNullOrWhiteSpace(code)))
                    {
                        try
                        {
                            var description = recordset.Fields.Item("U_Description").Value;
                            var machineryClass = recordset.Fields.Item("U_ClassCode").Value;
                            var category = recordset.Fields.Item("U_CategoryCode").Value;
                            var general = recordset.Fields.Item("U_General").Value == "Y";
                            result.Add(new FindingRepresentation(code, description, machineryClass, category, general));
                        }
                        catch
                        { }
                    }
                    recordset.MoveNext();
                }

                return result;
            }
        }

        #endregion method

        /// <summary>
        /// Holds an interval already accepted by ValidateValuesIntervals, together with its row
        /// number for the overlap message.
        /// </summary>
        internal class ValueLine
        {
            public int RowNumber { get; set; }
            public double ValueFrom { get; set; }
            public double ValueTo { get; set; }

            public ValueLine(int rowNumber, double valueFrom, double valueTo)
            {
                RowNumber = rowNumber;
                ValueFrom = valueFrom;
                ValueTo = valueTo;
            }
        }
    }
}
