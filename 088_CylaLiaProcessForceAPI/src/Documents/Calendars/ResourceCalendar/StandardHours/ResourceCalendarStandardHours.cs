/*
 * Defines a data bean for a resource calendar's standard working hours, stored as one record in
 * the CT_PF_ORSH table under the user-defined object CT_PF_RscCalStdHrs. The record holds a code,
 * a name, and a start and an end time for each day from Monday to Friday. Every property reads and
 * writes the entry of the inherited FieldDictionary whose key is the property's own name. Before
 * an add or an update the bean checks that Code is set, and before a delete it calls CanDelete.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar.StandardHours
{
    [RequireLicence(RequiredLicenceType.AT_LEAST_ONE_REQUIRED)]
    class ResourceCalendarStandardHours : UDOBean, IResourceCalendarStandardHours
    {
        public ResourceCalendarStandardHours()
            : base()
        {
            // These three settings tie the bean to its user-defined object and table, so they are
            // set before any field is read or written.
            NewMechanism = true;
            UDOCode = "CT_PF_RscCalStdHrs";
            TableName = "CT_PF_ORSH";

            // The record has no child lines, so both child dictionaries start empty, with room for
            // one entry.
            Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>(1);
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>(1);
        }

        /// <summary>
        /// Always returns true, so a bad record is refused only by the exception that Validate
        /// throws, not by a false result.
        /// </summary>
        protected override bool BeforeAdd()
        {
            Validate();
            return true;
        }

        protected override bool BeforeUpdate()
        {
            Validate();
            return true;
        }

        /// <summary>
        /// If CanDelete throws, base.Delete is never reached; otherwise its result is passed back
        /// unchanged.
        /// </summary>
        public override int Delete()
        {
            CanDelete();
            return base.Delete();
        }

        /// <summary>
        /// The body is empty, so this bean fills no user data sources on the form.
        /// </summary>
        public override void FillAllUserDataSource(SAPbouiCOM.Form form)
        {
        }

        private void Validate()
        {
            // Both null and "" are refused, but a code of only spaces such as "  " passes.
            if (string.IsNullOrEmpty(Code))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_ResourceCalendarStandardHours_CodeIsNotDefinedError"));
        }

        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }
        public string Name
        {
            get { return FieldDictionary["Name"].Value; }
            set { FieldDictionary["Name"].Value = value; }
        }
        /// <summary>
        /// Nothing checks that a day's end time comes after its start time, because Validate looks
        /// only at Code.
        /// </summary>
        [TimeType]
        public DateTime U_MondayStart
        {
            get { return FieldDictionary["U_MondayStart"].Value; }
            set { FieldDictionary["U_MondayStart"].Value = value; }
        }
        [TimeType]
        public DateTime U_MondayEnd
        {
            get { return FieldDictionary["U_MondayEnd"].Value; }
            set { FieldDictionary["U_MondayEnd"].Value = value; }
        }
        [TimeType]
        public DateTime U_TuesdayStart
        {
            get { return FieldDictionary["U_TuesdayStart"].Value; }
            set { FieldDictionary["U_TuesdayStart"].Value = value; }
        }
        [TimeType]
        public DateTime U_TuesdayEnd
        {
            get { return FieldDictionary["U_TuesdayEnd"].Value; }
            set { FieldDictionary["U_TuesdayEnd"].Value = value; }
        }
        [TimeType]
        public DateTime U_WednesdayStart
        {
            get { return FieldDictionary["U_WednesdayStart"].Value; }
            set { FieldDictionary["U_WednesdayStart"].Value = value; }
        }
        [TimeType]
        public DateTime U_WednesdayEnd
        {
            get { return FieldDictionary["U_WednesdayEnd"].Value; }
            set { FieldDictionary["U_WednesdayEnd"].Value = value; }
        }
        [TimeType]
        public DateTime U_ThursdayStart
        {
            get { return FieldDictionary["U_ThursdayStart"].Value; }
            set { FieldDictionary["U_ThursdayStart"].Value = value; }
        }
        [TimeType]
        public DateTime U_ThursdayEnd
        {
            get { return FieldDictionary["U_ThursdayEnd"].Value; }
            set { FieldDictionary["U_ThursdayEnd"].Value = value; }
        }
        [TimeType]
        public DateTime U_FridayStart
        {
            get { return FieldDictionary["U_FridayStart"].Value; }
            set { FieldDictionary["U_FridayStart"].Value = value; }
        }
        [TimeType]
        public DateTime U_FridayEnd
        {
            get { return FieldDictionary["U_FridayEnd"].Value; }
            set { FieldDictionary["U_FridayEnd"].Value = value; }
        }
    }
}
