/*
 * Holds the rows of the @PF_MOT6 child table of a maintenance order template and keeps some of
 * their values in step with each other. InitChild adds a 1-based row-number field and two
 * display-string fields, then subscribes OnValueChanged to ValueChanged. That handler sends
 * changes of four fields to their handlers: a template code pulls template data into the parent
 * document, duration and hours per day refresh their display strings, and a maintainable item code
 * fills in the item name. Each column property reads and writes its value through FieldDictionary
 * under the column's name. The handlers only run once InitChild has subscribed them.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;
using PropertyChangedEventArgs = CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs;
using CylaLia.ProcessForce.API.Core.Annotations;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
    [UdoChildBean("PF_MOT6", "PF_MOT6")]
    [HeaderAndTableDataSource("@PF_MOT6", "@PF_MOT6")]
    [HeaderAndTableLocalisations
        (Singular_EN = "Maintenance Order Template Row", Singular_PL = "Wiersz szablonu zlecenia serwisowego",Singular_DE = "Zeile der Wartungsauftragsvorlage")]
    [ObjectLevelSecurity(RowNumberingColumn = "LineId")]
    internal class RouteTemplate : ChildBeans, IRouteTemplate
    {
        /// <summary>
        /// All three constructors only forward to ChildBeans. The field setup and handler
        /// subscription live in InitChild, not here.
        /// </summary>
        public RouteTemplate(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public RouteTemplate(bool master) : base(master)
        {
        }

        public RouteTemplate(ChildBeans b) : base(b)
        {
        }

        /// <summary>
        /// Turns the zero-based CurrentPos into a 1-based string, e.g. CurrentPos 0 gives "1" and
        /// CurrentPos 4 gives "5". InitChild maps it to MOT6_RowNo.
        /// </summary>
        public string UdsRowNo { get { return (this.CurrentPos + 1).ToString(); } }
        #region Implementation of IEnumerable<IChildBean>

        /// <summary>
        /// Hides the base enumerator with one typed as IRouteTemplate, so foreach over a
        /// RouteTemplate yields typed rows. Code that holds the object as ChildBeans still reaches
        /// the base GetEnumerator, because `new` hides rather than overrides.
        /// </summary>
        public new IEnumerator<IRouteTemplate> GetEnumerator()
        {
            return new ChildBeansEnum<IRouteTemplate>(this);
        }

        /// <summary>
        /// The non-generic enumerator forwards to the typed one, so both ways of enumerating walk
        /// the same rows.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region Overrides of ChildBeans

        /// <summary>
        /// Registers the extra fields before hooking up change handling. UdsRowNo is exposed
        /// through MOT6_RowNo, and the two UDS string columns back DS_DurationString and
        /// DS_HoursPerDayString.
        /// </summary>
        public override void InitChild()
        {
            List_DynamicFields.Add("UdsRowNo", "MOT6_RowNo");
            this.RowNumUDS = "MOT6_RowNo";
            var ds_duration = new UDSDeclaration("DS_DurationString", "MOT6_Durat", typeof(string));
            this.UDSDeclaration.Add(ds_duration);

            var ds_hpdays = new UDSDeclaration("DS_HoursPerDayString", "MOT6_HpDay", typeof(string));
            this.UDSDeclaration.Add(ds_hpdays);

            // `+=` adds a new subscription on each call. If InitChild ran twice on one instance,
            // each value change would be handled twice.
            this.ValueChanged += OnValueChanged;
        }

        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Dispatches on the changed column name. Names not listed here fall through and
            // nothing happens.
            switch (eventArgs.PropertyName)
            {
                case "U_TemplateCode":
                    OnTemplateCodeChanged(sender, eventArgs);
                    break;
                case "U_Duration":
                    OnDurationChanged(sender, eventArgs);
                    break;
                case "U_HoursPerDay":
                    OnHoursPerDayChanged(sender, eventArgs);
                    break;
                case "U_MICode":
                    OnU_MICodeChanged(sender, eventArgs);
                    break;
            }
        }

        /// <summary>
        /// Loads the chosen template's order data into the parent document.
        /// </summary>
        private void OnTemplateCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // An empty or null code returns early. Nothing loaded earlier from another template is
            // cleared here.
            if (string.IsNullOrEmpty(U_TemplateCode))
            {
                return;
            }
            // The parent is cast with `as`, so a parent that is not an IMaintenanceOrderTemplate
            // is passed on as null.
            MaintenanceOrderTools.LoadTemplateOrderDataToUdo(this.Token, U_TemplateCode, this.Parent as IMaintenanceOrderTemplate);
        }

        private void OnDurationChanged(object sender, EventArgs e)
        {
            UpdateDuration();
        }

        private void OnHoursPerDayChanged(object sender, EventArgs e)
        {
            UpdateHoursPerDay();
        }

        /// <summary>
        /// Internal so other code can refresh the display string without a change event. The string
        /// is derived from U_Duration by MaintenanceOrderTools.ConvertTimeSpanAsString.
        /// </summary>
        internal void UpdateDuration()
        {
            this.DS_DurationString = MaintenanceOrderTools.ConvertTimeSpanAsString(U_Duration);
        }

        /// <summary>
        /// Works the same way as UpdateDuration, for U_HoursPerDay into DS_HoursPerDayString.
        /// </summary>
        internal void UpdateHoursPerDay()
        {
            this.DS_HoursPerDayString = MaintenanceOrderTools.ConvertTimeSpanAsString(U_HoursPerDay);
        }

        /// <summary>
        /// Looks up the maintainable item by the entered code and copies its description into
        /// U_MIName.
        /// </summary>
        private void OnU_MICodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // A cleared code skips the lookup, and U_MIName keeps whatever it held.
            if (string.IsNullOrEmpty(U_MICode))
            {
                return;
            }
            try
            {
                // A new maintainable item document is created for each change of the code, using
                // this row's Token.
                IMaintainableItem item = UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintainableItem) as IMaintainableItem;
                // A result of 0 is treated as a successful load. Any other result leaves U_MIName
                // unchanged.
                if (item.GetByKey(U_MICode) == 0)
                {
                    U_MIName = item.U_Description;
                }
            }
            catch (Exception)
            {                                
                // On any exception the code is blanked. If that assignment raises ValueChanged
                // again, the empty-code check above returns early, so the lookup is not repeated.
                U_MICode = "";
            }
        }
        #endregion

        #region Overrides of ChildBeans

        /// <summary>
        /// A row counts as filled only when all three hold: U_Sequence is above 0, and both
        /// U_TemplateCode and U_MICode are non-empty. For example, sequence 0 with both codes set
        /// gives false, and sequence 2 with an empty item code also gives false.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (U_Sequence > 0 && !string.IsNullOrEmpty(U_TemplateCode) &&
                !string.IsNullOrEmpty(U_MICode))
            {
                return true;
            }
            return false;
        }

        #endregion

        #region Docket fields

        /// <summary>
        /// Each column property below has no backing field of its own. It reads and writes the
        /// FieldDictionary entry whose key equals its DBField name, so the key strings and the
        /// DBField names must match.
        /// </summary>
        [DBField("Code")]
        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        [DBField("LineId")]
        public int LineId { get { return FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; } }
        [DBField("Object")]
        public string Object { get { return FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }
        [DBField("LogInst")]
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        /// <summary>
        /// The sequence value feeds IsRowFilled, which needs it to be positive.
        /// </summary>
        [NumericBoxSettings(LabelAfterText_EN = "Sequence", LabelAfterText_PL = "Sekwencja", LabelAfterText_DE = "Fortsetzung", Size = 8)]
        [DBField("U_Sequence")]
        public Int32 U_Sequence { get { return FieldDictionary["U_Sequence"].Value; } set { FieldDictionary["U_Sequence"].Value = value; } }
        /// <summary>
        /// Changing this field triggers OnTemplateCodeChanged. The save regex rejects any value
        /// that contains the character 0 anywhere, not only the value "0": "T10" fails and "T1"
        /// passes. Values are limited to 20 characters.
        /// </summary>
        [UpdateOnChange]
        [SearchFilter(QueryID = "MPT0010", CFL_ID = "CFL_PFMOT", AliasID = "Code")]
        [EditBoxSettings(LabelAfterText_EN = "Maintenance Order Template", LabelAfterText_PL = "Szablon zlec. utrzymania ruchu", LabelAfterText_DE = "Vorlage für Wartungsauftrag", Size = 40)]
        [OnSaveValidation(UserDefineMessage_EN = "Do not enter 0", UserDefineMessage_PL = "Nie wpisuj 0", UserDefineMessage_DE = "Geben Sie nicht 0 ein",  Regex = "^((?!0).)*$")]
        [DBField("U_TemplateCode", 20)]
        public string U_TemplateCode { get { return FieldDictionary["U_TemplateCode"].Value; } set { FieldDictionary["U_TemplateCode"].Value = value; } }
        [EditBoxSettings(LabelAfterText_EN = "Job Scope", LabelAfterText_PL = "Zakres prac", LabelAfterText_DE = "Arbeitsumfang", Size = 254)]
        [DBField("U_JobScope", 254)]
        public string U_JobScope { get { return FieldDictionary["U_JobScope"].Value; } set { FieldDictionary["U_JobScope"].Value = value; } }
        /// <summary>
        /// Stored as a code of up to 20 characters. The combo offers values "01" to "04" and
        /// defaults to ChangeOverRequest.
        /// </summary>
        [ComboBoxLocalizable(LabelAfterText_EN = "Type", LabelAfterText_PL = "Typ", LabelAfterText_DE = "Art")]
        [ValidValuesLocalizable(Value = "01", Description_EN = "Change Over Request", Description_PL = "Prośba o zmianę ustawień")]
        [ValidValuesLocalizable(Value  = "02", Description_EN = "Observation", Description_PL = "Obserwacja")]
        [ValidValuesLocalizable(Value  = "03", Description_EN = "Hazard Identification", Description_PL = "Zidentyfikowanie zagrożenia")]
        [ValidValuesLocalizable(Value  = "04", Description_EN = "Safety Hazard Identification", Description_PL = "Zidentyfikowanie zagrożenia bezpieczeństwa")]
        [DBField("U_MOType", 20)]
        [DefaultValue(MaintenanceOrderType.ChangeOverRequest)]
        public MaintenanceOrderType U_MOType { get { return FieldDictionary["U_MOType"].Value; } set { FieldDictionary["U_MOType"].Value = value; } }
        /// <summary>
        /// Changing this field triggers OnU_MICodeChanged, which fills U_MIName. It follows the
        /// same no-zero-character save rule as the template code.
        /// </summary>
        [UpdateOnChange]
        [SearchFilter(QueryID = "CF11",CFL_ID = "CFL11", AliasID = "Code")]
        [EditBoxSettings(LabelAfterText_EN = "Maintainable Item", LabelAfterText_PL = "Obiekt serwisowy UR", LabelAfterText_DE = "Wartbarer Artikel", Size = 40)]
        [OnSaveValidation(UserDefineMessage_EN = "Do not enter 0", UserDefineMessage_PL = "Nie wpisuj 0", UserDefineMessage_DE = "Geben Sie nicht 0 ein",  Regex = "^((?!0).)*$")]
        [DBField("U_MICode", 20)]
        [QueryHelp]
        public string U_MICode { get { return FieldDictionary["U_MICode"].Value; } set { FieldDictionary["U_MICode"].Value = value; } }
        /// <summary>
        /// Read-only on screen. It is written by the item lookup rather than typed in, and holds up
        /// to 80 characters.
        /// </summary>
        [ReadOnlyEditBox(LabelAfterText_EN = "Name", LabelAfterText_PL = "Nazwa", LabelAfterText_DE = "Name", Size = 80)]
        [DBField("U_MIName", 80)]
        public string U_MIName { get { return FieldDictionary["U_MIName"].Value; } set { FieldDictionary["U_MIName"].Value = value; } }
        /// <summary>
        /// The no-zero-character rule also applies here. For example, "P01" would be refused on
        /// save.
        /// </summary>
        [EditBoxSettings(LabelAfterText_EN = "Problem Code", LabelAfterText_PL = "Kod problemu", LabelAfterText_DE = "Problemcode", Size = 20)]
        [SearchFilter(QueryID = "CF09", UseDescription = false, CFL_ID = "CFL09", AliasID = "Code")]
        [OnSaveValidation(UserDefineMessage_EN = "Do not enter 0", UserDefineMessage_PL = "Nie wpisuj 0", UserDefineMessage_DE = "Geben Sie nicht 0 ein",  Regex = "^((?!0).)*$")]
        [DBField("U_ProblemCode", 20)]
        public string U_ProblemCode { get { return FieldDictionary["U_ProblemCode"].Value; } set { FieldDictionary["U_ProblemCode"].Value = value; } }
        /// <summary>
        /// The object class is picked from query MPT0002 and follows the same save regex.
        /// </summary>
        [SearchFilter(QueryID = "MPT0002", CFL_ID = "CFL_MIC", AliasID = "Code")]
        [EditBoxSettings(LabelAfterText_EN = "Object Class", LabelAfterText_PL = "Klasa obiektu", LabelAfterText_DE = "Objektklasse", Size =20)]
        [OnSaveValidation(UserDefineMessage_EN = "Do not enter 0", UserDefineMessage_PL = "Nie wpisuj 0", UserDefineMessage_DE = "Geben Sie nicht 0 ein",  Regex = "^((?!0).)*$")]
        [DBField("U_MIClassCode", 20)]
        public string U_MIClassCode { get { return FieldDictionary["U_MIClassCode"].Value; } set { FieldDictionary["U_MIClassCode"].Value = value; } }
        /// <summary>
        /// The object category is picked from query MPT0001 and follows the same save regex.
        /// </summary>
        [EditBoxSettings(LabelAfterText_EN = "Object Category", LabelAfterText_PL = "Kategoria obiektu", LabelAfterText_DE = "Objektkategorie", Size = 20)]
        [SearchFilter(QueryID = "MPT0001", CFL_ID = "CFL_MICA", AliasID = "Code")]
        [OnSaveValidation(UserDefineMessage_EN = "Do not enter 0", UserDefineMessage_PL = "Nie wpisuj 0", UserDefineMessage_DE = "Geben Sie nicht 0 ein",  Regex = "^((?!0).)*$")]
        [DBField("U_MICategoryCode", 20)]
        public string U_MICategoryCode { get { return FieldDictionary["U_MICategoryCode"].Value; } set { FieldDictionary["U_MICategoryCode"].Value = value; } }
        /// <summary>
        /// The description also follows the no-zero-character save rule, so text such as "Check 10
        /// bolts" would be rejected.
        /// </summary>
        [EditBoxSettings(LabelAfterText_EN = "Description", LabelAfterText_PL = "Nazwa", LabelAfterText_DE = "Bezeichnung", Size = 80)]
        [OnSaveValidation(UserDefineMessage_EN = "Do not enter 0", UserDefineMessage_PL = "Nie wpisuj 0", UserDefineMessage_DE = "Geben Sie nicht 0 ein",  Regex = "^((?!0).)*$")]
        [DBField("U_Description", 80)]
        public string U_Description { get { return FieldDictionary["U_Description"].Value; } set { FieldDictionary["U_Description"].Value = value; } }
        /// <summary>
        /// This and the next two flags are stored in one character each and default to No.
        /// </summary>
        [UserDefinedFalse]
        [EditBoxSettings(LabelAfterText_EN = "Exclude Operator from ~MI", LabelAfterText_PL = "Zwolnij operatora z ~UR", LabelAfterText_DE = "Bediener von ~MI ausschließen", Size = 1)]
        [DBField("U_MIExclude", 1)]
        [DefaultValue(YesNoType.No)]
        public YesNoType U_MIExclude { get { return FieldDictionary["U_MIExclude"].Value; } set { FieldDictionary["U_MIExclude"].Value = value; } }
        [UserDefinedFalse]
        [EditBoxSettings(LabelAfterText_EN = "Dependent", LabelAfterText_PL = "Zależne", LabelAfterText_DE = "Abhängig", Size = 1)]
        [DBField("U_Dependent", 1)]
        [DefaultValue(YesNoType.No)]
        public YesNoType U_Dependent { get { return FieldDictionary["U_Dependent"].Value; } set { FieldDictionary["U_Dependent"].Value = value; } }
        [UserDefinedFalse]
        [EditBoxSettings(LabelAfterText_EN = "Has Advanced Relation", LabelAfterText_PL = "Zaawansowana relacja", LabelAfterText_DE = "Hat standartisierte Beziehung", Size = 1)]
        [DBField("U_HasAdvRelation", 1)]
        [DefaultValue(YesNoType.No)]
        public YesNoType U_HasAdvRelation { get { return FieldDictionary["U_HasAdvRelation"].Value; } set { FieldDictionary["U_HasAdvRelation"].Value = value; } }
        /// <summary>
        /// Up to 10 characters, with no lookup or save validation attached.
        /// </summary>
        [EditBoxSettings(LabelAfterText_EN = "Advance Relation Type", LabelAfterText_PL = "Typ zaawansowanej relacji", LabelAfterText_DE = "Art der Premiumbeziehung", Size = 10)]
        [DBField("U_AdvRelationType", 10)]
        public string U_AdvRelationType { get { return FieldDictionary["U_AdvRelationType"].Value; } set { FieldDictionary["U_AdvRelationType"].Value = value; } }
        /// <summary>
        /// Stored as a TimeSpan in a 9-wide column. Each change refreshes DS_DurationString through
        /// UpdateDuration.
        /// </summary>
        [EditBoxSettings(LabelAfterText_EN = "Duration", LabelAfterText_PL = "Czas wykonania", LabelAfterText_DE = "Dauer", Size = 8)]
        [DBField("U_Duration", 9)]
        [TimeSpanType]
        public TimeSpan U_Duration { get { return FieldDictionary["U_Duration"].Value; } set { FieldDictionary["U_Duration"].Value = value; } }
        /// <summary>
        /// Each change refreshes DS_HoursPerDayString through UpdateHoursPerDay.
        /// </summary>
        [EditBoxSettings(LabelAfterText_EN = "Hours Per Day", LabelAfterText_PL = "Godzin na dzień", LabelAfterText_DE = "Stunden pro Tag", Size = 5)]
        [DBField("U_HoursPerDay", 9)]
        [TimeSpanType]
        public TimeSpan U_HoursPerDay { get { return FieldDictionary["U_HoursPerDay"].Value; } set { FieldDictionary["U_HoursPerDay"].Value = value; } }
        /// <summary>
        /// The priority is picked from query MPT0014 and follows the same no-zero-character save
        /// rule.
        /// </summary>
        [EditBoxSettings(LabelAfterText_EN = "Priority", LabelAfterText_PL = "Priorotet", LabelAfterText_DE = "Priorität", Size = 10)]
        [SearchFilter(QueryID = "MPT0014", CFL_ID = "CFL30", AliasID = "Code")]
        [OnSaveValidation(UserDefineMessage_EN = "Do not enter 0", UserDefineMessage_PL = "Nie wpisuj 0", UserDefineMessage_DE = "Geben Sie nicht 0 ein",  Regex = "^((?!0).)*$")]
        [DBField("U_MOPriority", 10)]
      public string U_MOPriority { get { return FieldDictionary["U_MOPriority"].Value; } set { FieldDictionary["U_MOPriority"].Value = value; } }
        /// <summary>
        /// Unlike most code fields here, the order class and category carry no save regex.
        /// </summary>
        [EditBoxSettings(LabelAfterText_EN = "Order Class", LabelAfterText_PL = "Klasa zlecenia", LabelAfterText_DE = "Auftragsklasse", Size = 20)]
        [SearchFilter(QueryID = "MPT0005", CFL_ID = "CFL_MOC", AliasID = "Code")]
        [DBField("U_MOClassCode", 20)]
        public string U_MOClassCode { get { return FieldDictionary["U_MOClassCode"].Value; } set { FieldDictionary["U_MOClassCode"].Value = value; } }
        [EditBoxSettings(LabelAfterText_EN = "Order Category", LabelAfterText_PL = "Kategoria zlec. utrz. ruch.", LabelAfterText_DE = "Wartungsauftragskategorie", Size = 20)]
        [SearchFilter(QueryID = "MPT0003", CFL_ID = "CFL_MOCA", AliasID = "Code")]
        [DBField("U_MOCategoryCode", 20)]
        public string U_MOCategoryCode { get { return FieldDictionary["U_MOCategoryCode"].Value; } set { FieldDictionary["U_MOCategoryCode"].Value = value; } }
        /// <summary>
        /// The parent reference is a free text field of up to 20 characters.
        /// </summary>
        [EditBoxSettings(LabelAfterText_EN = "Parent", LabelAfterText_PL = "Główny", LabelAfterText_DE = "Haupt", Size = 20)]
        [DBField("U_ParentMO", 20)]
        public string U_ParentMO { get { return FieldDictionary["U_ParentMO"].Value; } set { FieldDictionary["U_ParentMO"].Value = value; } }
        /// <summary>
        /// Declared as a UDS field in InitChild and shown read-only. Only UpdateDuration writes it
        /// here.
        /// </summary>
        [ReadOnlyEditBox(LabelAfterText_EN = "Duration", LabelAfterText_PL = "Czas wykonania", LabelAfterText_DE = "Dauer", Size = 9)]
        [DBField("DS_DurationString", 9)]     
        public string DS_DurationString { get { return FieldDictionary["DS_DurationString"].Value; } set { FieldDictionary["DS_DurationString"].Value = value; } }
        /// <summary>
        /// Declared in InitChild as well. It is written only by UpdateHoursPerDay.
        /// </summary>
        [ReadOnlyEditBox(LabelAfterText_EN = "Hours Per Day", LabelAfterText_PL = "Godzin na dzień", LabelAfterText_DE = "Stunden pro Tag", Size = 9)]
        [DBField("DS_HoursPerDayString", 9)]
        public string DS_HoursPerDayString { get { return FieldDictionary["DS_HoursPerDayString"].Value; } set { FieldDictionary["DS_HoursPerDayString"].Value = value; } }

        #endregion
    }
}
