/*
 * Models a resource calendar's working-hours exception rows as a child collection. Enumeration
 * walks the rows through ChildBeansEnum, and the field-backed properties read and write entries of
 * FieldDictionary by field name. DS_RowNo is computed from CurrentPos and declared in InitChild,
 * and IsRowFilled decides whether a row counts as filled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar
{
    [Log]
    internal class ResourceCalendarWorkingHoursExceptions : ChildBeans, IResourceCalendarWorkingHoursExceptions
    {
        public IEnumerator<IResourceCalendarWorkingHoursExceptions> GetEnumerator()
        {
            // Returns the typed enumerator over this collection; the non-generic version below
            // delegates here so both give the same sequence.
            return new ChildBeansEnum<IResourceCalendarWorkingHoursExceptions>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// CurrentPos is zero-based, so the shown row number is one-based: position 0 yields "1".
        /// </summary>
        public string DS_RowNo => (CurrentPos + 1).ToString();

        public ResourceCalendarWorkingHoursExceptions(bool master): base(master)
        {

        }

        public ResourceCalendarWorkingHoursExceptions(ChildBeans childBeans)
            : base(childBeans)
        {

        }

        public ResourceCalendarWorkingHoursExceptions(bool master, IUDOBean masterbean): base(master, masterbean)
        {

        }

        public override void InitChild()
        {
            // Pairs the computed DS_RowNo with RCL2_RowNo as a string declaration.
            UDSDeclaration.Add(new UDSDeclaration("DS_RowNo", "RCL2_RowNo", typeof(string)));
        }

        public override bool IsRowFilled()
        {
            // A row is filled only when U_Date is neither DateTime.MinValue nor DateTime.MaxValue
            // and ValidateTimeRange accepts the from and to times. For example, a date left at
            // MinValue makes the row unfilled whatever the times hold.
            return !(U_Date == DateTime.MinValue || U_Date == DateTime.MaxValue || !ResourceCalendarTools.ValidateTimeRange(U_FromTime, U_ToTime));
        }


        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        public DateTime U_FromTime
        {
            get { return FieldDictionary["U_FromTime"].Value; }
            set { FieldDictionary["U_FromTime"].Value = value; }
        }

        public DateTime U_ToTime
        {
            get { return FieldDictionary["U_ToTime"].Value; }
            set { FieldDictionary["U_ToTime"].Value = value; }
        }

        /// <summary>
        /// Read-only here, with a key link to ResourceCalendar.Code.
        /// </summary>
        [KeyProperty(nameof(ResourceCalendar.Code))]
        public string U_ParentCode
        {
            get { return FieldDictionary["U_ParentCode"].Value; }
        }

        public DateTime U_Date
        {
            get { return FieldDictionary["U_Date"].Value; }
            set { FieldDictionary["U_Date"].Value = value; }
        }

        public string U_Remarks
        {
            get { return FieldDictionary["U_Remarks"].Value; }
            set { FieldDictionary["U_Remarks"].Value = value; }
        }
    }
}
