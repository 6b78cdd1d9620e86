/*
 * Gives typed access to the child rows of a maintenance order and keeps some of their fields in
 * step with one another. Every property reads or writes an entry of the inherited FieldDictionary
 * by a string key. InitChild must run first: it registers the row-number column and the two
 * display-string columns, and it subscribes OnValueChanged to ValueChanged. After that, each field
 * edit passes through OnValueChanged, which can load template data into the parent order, fill the
 * maintainable item name, or rebuild a display string. UpdateLineDocumentNumber is separate from
 * the field set: it writes order references straight to the database table with a parameterised
 * UPDATE.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Reflection;
using PostSharp.Serialization;
using PostSharp.Patterns.Contracts;
using PropertyChangedEventHandler = CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventHandler;
using PropertyChangedEventArgs = CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs;


namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    /// <summary>
    /// Each instance is a collection of child rows as well as a view of its current row, so
    /// property reads and writes act on whichever row is at CurrentPos.
    /// </summary>
    internal class RouteMaintenanceOrder : ChildBeans, IRouteMaintenanceOrder
    {
        public RouteMaintenanceOrder(bool master, IUDOBean bean)
            : base(master, bean)
        {
        }

        public RouteMaintenanceOrder(bool master)
            : base(master)
        {
        }

        public RouteMaintenanceOrder(ChildBeans b)
            : base(b)
        {
        }

        #region Properties 
        /// <summary>
        /// Adds one to CurrentPos and returns the result as text, so a CurrentPos of 0 gives "1"
        /// and a CurrentPos of 4 gives "5"; InitChild maps this name to the MTR8_RowNo column.
        /// </summary>
        public string UdsRowNo
        {
            get
            {
                return (CurrentPos + 1).ToString();
            }
        }
        #endregion

        #region IEnumerable<IRouteMaintenanceOrder> Members

        /// <summary>
        /// Hides the base enumerator so that foreach over this type yields IRouteMaintenanceOrder
        /// items through a ChildBeansEnum bound to this instance.
        /// </summary>
        public new IEnumerator<IRouteMaintenanceOrder> GetEnumerator()
        {
            return new ChildBeansEnum<IRouteMaintenanceOrder>(this);
        }

        #endregion

         #region IEnumerable Members

        /// <summary>
        /// Forwards to the generic enumerator, so typed and untyped enumeration walk the rows the
        /// same way.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        #region IUDOChildBean

        /// <summary>
        /// Sets up the row's derived columns and its change hook; until this runs, the DS_
        /// properties have no declared columns and field edits start no follow-up work.
        /// </summary>
        public  override void InitChild()
        {
            List_DynamicFields.Add("UdsRowNo", "MTR8_RowNo");

            // Uses the same MTR8_RowNo column that the UdsRowNo mapping above names, so the row
            // number and the dynamic field point to one column.
            RowNumUDS = "MTR8_RowNo";
            // Declares the DS_ property names as string columns; the DS_DurationString and
            // DS_HoursPerDayString accessors below read and write these keys.
            UDSDeclaration.Add(new UDSDeclaration("DS_DurationString", "MTR8_Durat", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_HoursPerDayString", "MTR8_HpDay", typeof(string)));
            // Every later edit reaches OnValueChanged through this subscription.
            this.ValueChanged += new PropertyChangedEventHandler(this.OnValueChanged);
        }
        /// <summary>
        /// Dispatches on the changed field's name; the names must match the FieldDictionary keys
        /// used by the property accessors, and changes to any other field are ignored here.
        /// </summary>
        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_Code":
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
        /// An empty or null template code does nothing, so clearing the field leaves the parent
        /// order as it is; otherwise it loads template data for U_Code into the parent, cast to
        /// IMaintenanceOrder with as, so the parent gets null if it is not of that type.
        /// </summary>
        private void OnTemplateCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_Code))
            {
                return;
            }

            MaintenanceOrderTools.LoadTemplateOrderDataToUdo(this.Token, U_Code, Parent as IMaintenanceOrder);
        }

        /// <summary>
        /// Rebuilds the display string whenever the stored duration changes, so the two stay in
        /// step.
        /// </summary>
        private void OnDurationChanged(object sender, EventArgs e)
        {
            UpdateDurationDS();
        }

        /// <summary>
        /// Rebuilds the hours-per-day display string whenever the stored value changes.
        /// </summary>
        private void OnHoursPerDayChanged(object sender, EventArgs e)
        {
            UpdateHoursPerDayDS();
        }

        /// <summary>
        /// Looks up the maintainable item for the new code and copies its description into
        /// U_MIName; an empty or null code skips the lookup.
        /// </summary>
        private void OnU_MICodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_MICode))
                return;
            try
            {
                // A new document object is created for each lookup, so nothing from an earlier
                // lookup carries over.
                IMaintainableItem i = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.MaintainableItem) as IMaintainableItem;
                // U_MIName changes only when GetByKey returns 0; any other result leaves the
                // previous name in place.
                if (i.GetByKey(U_MICode) == 0)
                {
                    U_MIName = i.U_Description;
                }
            }
            catch (Exception)
            {
                // Any exception during creation or lookup clears the code instead of passing the
                // error on; if this reset raises ValueChanged again, the empty check above ends
                // that nested call at once.
                U_MICode = "";
            }
        }

        /// <summary>
        /// Converts U_Duration to text for the display column; it is internal so other code can
        /// refresh the string without changing the duration.
        /// </summary>
        internal void UpdateDurationDS()
        {
            DS_DurationString = MaintenanceOrderTools.ConvertTimeSpanAsString(U_Duration);
        }

        /// <summary>
        /// Converts U_HoursPerDay to text for its display column, in the same way as
        /// UpdateDurationDS.
        /// </summary>
        internal void UpdateHoursPerDayDS()
        {
            DS_HoursPerDayString = MaintenanceOrderTools.ConvertTimeSpanAsString(U_HoursPerDay);
        }

        /// <summary>
        /// Judges a row filled by its template code alone, so a row with other values but an empty
        /// U_Code counts as empty.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_Code);
        }
        #endregion

        /// <summary>
        /// Stores the given order references on the matching database row and reports whether the
        /// statement ran. Example: parentDocEntry 10, lineDocEntry 25, lineDocNum 1003 and
        /// U_LineNum 2 set U_MODoc to 1003 and U_MO to 25 where DocEntry is 10 and U_LineNum is 2.
        /// Only the database changes; the U_MODoc and U_MO properties of this object are not set
        /// here.
        /// </summary>
        public bool UpdateLineDocumentNumber(int parentDocEntry, int lineDocEntry, int lineDocNum)
        {
            // Returns false before any database work when lineDocEntry or the row's U_LineNum is
            // 0.
            if ((lineDocEntry == 0) || (this.U_LineNum == 0))
                return false;
            try
            {
                // Values are bound as named parameters and kept out of the command text, so the
                // row is chosen by the parent DocEntry together with U_LineNum.
                QueryManager query = new QueryManager
                {
                    CommandText = String.Format("Update \"@CT_PF_MTR8\" set \"U_MODoc\"=@MODoc, \"U_MO\"=@MO where \"DocEntry\"=@DocEntry and \"U_LineNum\"=@LineNum")
                };
                query.AddParameter("MODoc", lineDocNum);
                query.AddParameter("MO", lineDocEntry);
                query.AddParameter("DocEntry", parentDocEntry);
                query.AddParameter("LineNum", this.U_LineNum);

                // The recordset is used only to run the UPDATE and is disposed at once, since
                // nothing is read back.
                using (CTRecordset rs = query.Execute(Token)) { }
                return true;
            }
            catch (Exception)
            {
                // Any failure during the update is reported as false rather than thrown, so the
                // caller must check the return value.
                return false;
            }
        }

        #region Fields

        /// <summary>
        /// The header key, the line id, the visible order, the object and the log instance are
        /// read-only here, so this type cannot change them.
        /// </summary>
        public int DocEntry
        {
            get
            {
                return FieldDictionary["DocEntry"].Value;
            }
        }

        public int LineId
        {
            get
            {
                return FieldDictionary["LineId"].Value;
            }
        }

        public int VisOrder
        {
            get
            {
                return FieldDictionary["VisOrder"].Value;
            }
        }

        public string Object
        {
            get
            {
                return FieldDictionary["Object"].Value;
            }
        }

        public int LogInst
        {
            get
            {
                return FieldDictionary["LogInst"].Value;
            }
        }

        /// <summary>
        /// The remaining U_ properties read and write FieldDictionary under their own names;
        /// U_Code, U_Duration, U_HoursPerDay and U_MICode must keep these exact keys, because
        /// OnValueChanged switches on them.
        /// </summary>
        public int U_Sequence
        {
            get
            {
                return FieldDictionary["U_Sequence"].Value;
            }
            set
            {
                FieldDictionary["U_Sequence"].Value = value;
            }
        }

        /// <summary>
        /// Setting a non-empty code loads template data into the parent order through
        /// OnTemplateCodeChanged, and this field alone decides IsRowFilled.
        /// </summary>
        public string U_Code
        {
            get
            {
                return FieldDictionary["U_Code"].Value;
            }
            set
            {
                FieldDictionary["U_Code"].Value = value;
            }
        }

        /// <summary>
        /// Setting a non-empty code starts the maintainable item lookup, which fills U_MIName or
        /// clears this field on an exception.
        /// </summary>
        public string U_MICode
        {
            get
            {
                return FieldDictionary["U_MICode"].Value;
            }
            set
            {
                FieldDictionary["U_MICode"].Value = value;
            }
        }

        /// <summary>
        /// Filled from the maintainable item description when U_MICode changes, and it can still be
        /// set directly.
        /// </summary>
        public string U_MIName
        {
            get
            {
                return FieldDictionary["U_MIName"].Value;
            }
            set
            {
                FieldDictionary["U_MIName"].Value = value;
            }
        }

        public string U_ProblemCode
        {
            get
            {
                return FieldDictionary["U_ProblemCode"].Value;
            }
            set
            {
                FieldDictionary["U_ProblemCode"].Value = value;
            }
        }

        public string U_MIClassCode
        {
            get
            {
                return FieldDictionary["U_MIClassCode"].Value;
            }
            set
            {
                FieldDictionary["U_MIClassCode"].Value = value;
            }
        }

        public string U_MICategoryCode
        {
            get
            {
                return FieldDictionary["U_MICategoryCode"].Value;
            }
            set
            {
                FieldDictionary["U_MICategoryCode"].Value = value;
            }
        }

        /// <summary>
        /// The EnumType attribute pairs the enum values 1 and 2 with the stored codes "Y" and "N",
        /// and the default is No; the other Yes/No fields below use the same pattern.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_MI
        {
            get
            {
                return FieldDictionary["U_MI"].Value;
            }
            set
            {
                FieldDictionary["U_MI"].Value = value;
            }
        }

        public string U_MODoc
        {
            get
            {
                return FieldDictionary["U_MODoc"].Value;
            }
            set
            {
                FieldDictionary["U_MODoc"].Value = value;
            }
        }

        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_MIExclude
        {
            get
            {
                return FieldDictionary["U_MIExclude"].Value;
            }
            set
            {
                FieldDictionary["U_MIExclude"].Value = value;
            }
        }

        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_MODependent
        {
            get
            {
                return FieldDictionary["U_MODependent"].Value;
            }
            set
            {
                FieldDictionary["U_MODependent"].Value = value;
            }
        }

        public string U_JobScope
        {
            get
            {
                return FieldDictionary["U_JobScope"].Value;
            }
            set
            {
                FieldDictionary["U_JobScope"].Value = value;
            }
        }

        /// <summary>
        /// Pairs the six enum values 1 to 6 with the stored codes in the order listed, with
        /// ChangeOverRequest as the default.
        /// </summary>
        [DefaultValue(MaintenanceOrderType.ChangeOverRequest)]
        [EnumType(new int[] { 1, 2, 3, 4, 5, 6 }, new string[] { "MR", "SR", "CR", "NR", "BR", "PR" }, 3)]
        public MaintenanceOrderType U_MOType
        {
            get
            {
                return FieldDictionary["U_MOType"].Value;
            }
            set
            {
                FieldDictionary["U_MOType"].Value = value;
            }
        }

        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_HasAdvRelation
        {
            get
            {
                return FieldDictionary["U_HasAdvRelation"].Value;
            }
            set
            {
                FieldDictionary["U_HasAdvRelation"].Value = value;
            }
        }

        public string U_AdvRelationType
        {
            get
            {
                return FieldDictionary["U_AdvRelationType"].Value;
            }
            set
            {
                FieldDictionary["U_AdvRelationType"].Value = value;
            }
        }

        public string U_MOPriority
        {
            get
            {
                return FieldDictionary["U_MOPriority"].Value;
            }
            set
            {
                FieldDictionary["U_MOPriority"].Value = value;
            }
        }

        public string U_MOClassCode
        {
            get
            {
                return FieldDictionary["U_MOClassCode"].Value;
            }
            set
            {
                FieldDictionary["U_MOClassCode"].Value = value;
            }
        }

        public string U_MOCategoryCode
        {
            get
            {
                return FieldDictionary["U_MOCategoryCode"].Value;
            }
            set
            {
                FieldDictionary["U_MOCategoryCode"].Value = value;
            }
        }

        /// <summary>
        /// Changing this value rebuilds DS_DurationString through UpdateDurationDS.
        /// </summary>
        [TimeSpanType]
        public TimeSpan U_Duration
        {
            get
            {
                return FieldDictionary["U_Duration"].Value;
            }
            set
            {
                FieldDictionary["U_Duration"].Value = value;
            }
        }

        /// <summary>
        /// Changing this value rebuilds DS_HoursPerDayString through UpdateHoursPerDayDS.
        /// </summary>
        [TimeSpanType]
        public TimeSpan U_HoursPerDay
        {
            get
            {
                return FieldDictionary["U_HoursPerDay"].Value;
            }
            set
            {
                FieldDictionary["U_HoursPerDay"].Value = value;
            }
        }

        public string U_Remaining
        {
            get
            {
                return FieldDictionary["U_Remaining"].Value;
            }
            set
            {
                FieldDictionary["U_Remaining"].Value = value;
            }
        }

        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_Warranty
        {
            get
            {
                return FieldDictionary["U_Warranty"].Value;
            }
            set
            {
                FieldDictionary["U_Warranty"].Value = value;
            }
        }

        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_Complete
        {
            get
            {
                return FieldDictionary["U_Complete"].Value;
            }
            set
            {
                FieldDictionary["U_Complete"].Value = value;
            }
        }

        /// <summary>
        /// Date and time are kept as separate DateTime fields; only the time fields carry TimeType.
        /// </summary>
        public DateTime U_StartDate
        {
            get
            {
                return FieldDictionary["U_StartDate"].Value;
            }
            set
            {
                FieldDictionary["U_StartDate"].Value = value;
            }
        }

        [TimeType]
        public DateTime U_StartTime
        {
            get
            {
                return FieldDictionary["U_StartTime"].Value;
            }
            set
            {
                FieldDictionary["U_StartTime"].Value = value;
            }
        }

        public DateTime U_EndDate
        {
            get
            {
                return FieldDictionary["U_EndDate"].Value;
            }
            set
            {
                FieldDictionary["U_EndDate"].Value = value;
            }
        }

        [TimeType]
        public DateTime U_EndTime
        {
            get
            {
                return FieldDictionary["U_EndTime"].Value;
            }
            set
            {
                FieldDictionary["U_EndTime"].Value = value;
            }
        }

        public double U_Percent
        {
            get
            {
                return FieldDictionary["U_Percent"].Value;
            }
            set
            {
                FieldDictionary["U_Percent"].Value = value;
            }
        }

        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_Dependent
        {
            get
            {
                return FieldDictionary["U_Dependent"].Value;
            }
            set
            {
                FieldDictionary["U_Dependent"].Value = value;
            }
        }

        public string U_Source
        {
            get
            {
                return FieldDictionary["U_Source"].Value;
            }
            set
            {
                FieldDictionary["U_Source"].Value = value;
            }
        }

        public string U_Dependence
        {
            get
            {
                return FieldDictionary["U_Dependence"].Value;
            }
            set
            {
                FieldDictionary["U_Dependence"].Value = value;
            }
        }

        public string U_Branch
        {
            get
            {
                return FieldDictionary["U_Branch"].Value;
            }
            set
            {
                FieldDictionary["U_Branch"].Value = value;
            }
        }

        public string U_MO
        {
            get
            {
                return FieldDictionary["U_MO"].Value;
            }
            set
            {
                FieldDictionary["U_MO"].Value = value;
            }
        }

        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_Print
        {
            get
            {
                return FieldDictionary["U_Print"].Value;
            }
            set
            {
                FieldDictionary["U_Print"].Value = value;
            }
        }

        /// <summary>
        /// Derived from U_Duration and stored under the string column that InitChild declares; a
        /// direct write here is replaced on the next duration change.
        /// </summary>
        public string DS_DurationString
        {
            get
            {
                return FieldDictionary["DS_DurationString"].Value;
            }
            set
            {
                FieldDictionary["DS_DurationString"].Value = value;
            }
        }

        /// <summary>
        /// Derived from U_HoursPerDay under its declared string column, and it is rebuilt whenever
        /// that value changes.
        /// </summary>
        public string DS_HoursPerDayString
        {
            get
            {
                return FieldDictionary["DS_HoursPerDayString"].Value;
            }
            set
            {
                FieldDictionary["DS_HoursPerDayString"].Value = value;
            }
        }

        #endregion
    }
}
