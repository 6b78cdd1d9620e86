// Stand-in for SAP Business One's DI API (SAPbobsCOM): the activities service, which adds an activity to SAP's
// activity table OCLG under the next activity code (ClgCode); a property maps to SAP's column name, user fields
// (U_…) to their own columns. A time of day is kept as SAP keeps it (HHMM), a date without its time. Reading,
// changing and removing activities is not offered.
using System;
using System.Collections.Generic;

namespace SAPbobsCOM
{
    /// <summary>Named with a leading "I", as IItems: the wrapper lookup drops it and finds "ActivitiesService".</summary>
    public partial class IActivitiesService : StandInObject, ActivitiesService
    {
        private readonly Company company;

        internal IActivitiesService(Company company) { this.company = company; }

        /// <summary>
        /// Only asActivity gives an object here; any other interface throws, while SAP's service
        /// also hands out its params objects through this call.
        /// </summary>
        public dynamic GetDataInterface(ActivitiesServiceDataInterfaces enumMSDI) =>
            enumMSDI == ActivitiesServiceDataInterfaces.asActivity ? new IActivity(company) : throw NotOffered("GetDataInterface(" + enumMSDI + ")");

        public ActivityParams AddActivity(Activity pIActivity)
        {
            var db = company.Database;
            var activity = (IActivity)pIActivity;
            var result = new IActivityParams();
            db.Atomic(() =>
            {
                activity.Values["ActivityCode"] = 0;
                var row = IInventoryCountingsService.ToRow(activity.Values, IActivity.Columns);
                foreach (var time in new[] { "BeginTime", "ENDTime" })
                    if (row.TryGetValue(time, out var t)) row[time] = ((DateTime)t).Hour * 100 + ((DateTime)t).Minute;
                foreach (var date in new[] { "Recontact", "endDate" })
                    if (row.TryGetValue(date, out var d)) row[date] = ((DateTime)d).Date;
                // the table may stand already, made by the user fields added to it
                BusinessObject.EnsureColumns(db, "OCLG", row, "ClgCode");
                var code = Records.NextNumber(db, "OCLG", "ClgCode");
                activity.Values["ActivityCode"] = row["ClgCode"] = code;
                Records.Insert(db, "OCLG", row);
                result.ActivityCode = code;
            });
            return result;
        }

        public dynamic GetDataInterfaceFromXMLFile(string bstrFileName) => throw NotOffered("GetDataInterfaceFromXMLFile");
        public dynamic GetDataInterfaceFromXMLString(string bstrXMLString) => throw NotOffered("GetDataInterfaceFromXMLString");
        public void UpdateActivity(Activity pIActivity) => throw NotOffered("UpdateActivity");
        public void DeleteActivity(ActivityParams pIActivityParams) => throw NotOffered("DeleteActivity");
        public Activity GetActivity(ActivityParams pIActivityParams) => throw NotOffered("GetActivity");
        public ActivitiesParams GetActivityList() => throw NotOffered("GetActivityList");
        public Activity GetSingleInstanceFromSeries(ActivityInstanceParams pIActivityInstanceParams) => throw NotOffered("GetSingleInstanceFromSeries");
        public ActivityParams UpdateSingleInstanceInSeries(Activity pIActivity) => throw NotOffered("UpdateSingleInstanceInSeries");
        public void DeleteSingleInstanceFromSeries(ActivityInstanceParams pIActivityInstanceParams) => throw NotOffered("DeleteSingleInstanceFromSeries");
        public ActivityInstancesParams GetTopNActivityInstances(ActivityInstancesListParams pActivityInstancesListParams) => throw NotOffered("GetTopNActivityInstances");
        public ActivitiesParams GetListByAttendUser(Activity pIActivity) => throw NotOffered("GetListByAttendUser");
    }

    public partial class IActivityParams : StandInObject, ActivityParams
    {
        public int ActivityCode { get => Get<int>("ActivityCode"); set => Set("ActivityCode", value); }
        /// <summary>
        /// The XML methods throw in this stub, whereas SAP's params object writes itself to XML and
        /// reads itself back from it.
        /// </summary>
        public void ToXMLFile(string bstrFileName) => throw NotOffered("ToXMLFile");
        public string ToXMLString() => throw NotOffered("ToXMLString");
        public string GetXMLSchema() => throw NotOffered("GetXMLSchema");
        public void FromXMLFile(string bstrFileName) => throw NotOffered("FromXMLFile");
        public void FromXMLString(string bstrXML) => throw NotOffered("FromXMLString");
    }

    public partial class IActivity : StandInObject, Activity
    {
        /// <summary>OCLG's columns of the properties.</summary>
        internal static readonly Dictionary<string, string> Columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "ActivityCode", "ClgCode" }, { "Notes", "Notes" }, { "StartDate", "Recontact" }, { "Subject", "CntctSbjct" },
            { "DocType", "DocType" }, { "DocEntry", "DocEntry" }, { "Details", "Details" }, { "Activity", "Action" },
            { "ActivityType", "CntctType" }, { "StartTime", "BeginTime" }, { "EndTime", "ENDTime" },
            { "HandledBy", "AttendUser" }, { "EndDuedate", "endDate" }, { "HandledByEmployee", "AttendEmpl" },
        };

        private readonly Company company;

        internal IActivity(Company company) { this.company = company; }

        public int ActivityCode => Get<int>("ActivityCode");
        /// <summary>
        /// CardCode throws here, while SAP lets an activity carry a business partner code, so
        /// activities added through this stub have none.
        /// </summary>
        public string CardCode { get => throw NotOffered("CardCode"); set => throw NotOffered("CardCode"); }
        public string Notes { get => Get<string>("Notes"); set => Set("Notes", value); }
        public DateTime ActivityDate { get => throw NotOffered("ActivityDate"); set => throw NotOffered("ActivityDate"); }
        public DateTime ActivityTime { get => throw NotOffered("ActivityTime"); set => throw NotOffered("ActivityTime"); }
        public DateTime StartDate { get => Get<DateTime>("StartDate"); set => Set("StartDate", value); }
        public BoYesNoEnum Closed { get => throw NotOffered("Closed"); set => throw NotOffered("Closed"); }
        public DateTime CloseDate { get => throw NotOffered("CloseDate"); set => throw NotOffered("CloseDate"); }
        public string Phone { get => throw NotOffered("Phone"); set => throw NotOffered("Phone"); }
        public string Fax { get => throw NotOffered("Fax"); set => throw NotOffered("Fax"); }
        public int Subject { get => Get<int>("Subject"); set => Set("Subject", value); }
        public string DocType { get => Get<string>("DocType"); set => Set("DocType", value); }
        public string DocNum => throw NotOffered("DocNum");
        public string DocEntry { get => Get<string>("DocEntry"); set => Set("DocEntry", value); }
        public BoMsgPriorities Priority { get => throw NotOffered("Priority"); set => throw NotOffered("Priority"); }
        public string Details { get => Get<string>("Details"); set => Set("Details", value); }
        public BoActivities Activity { get => Get<BoActivities>("Activity"); set => Set("Activity", value); }
        public int ActivityType { get => Get<int>("ActivityType"); set => Set("ActivityType", value); }
        public int Location { get => throw NotOffered("Location"); set => throw NotOffered("Location"); }
        public DateTime StartTime { get => Get<DateTime>("StartTime"); set => Set("StartTime", value); }
        public DateTime EndTime { get => Get<DateTime>("EndTime"); set => Set("EndTime", value); }
        public double Duration { get => throw NotOffered("Duration"); set => throw NotOffered("Duration"); }
        public BoDurations DurationType { get => throw NotOffered("DurationType"); set => throw NotOffered("DurationType"); }
        public int SalesEmployee { get => throw NotOffered("SalesEmployee"); set => throw NotOffered("SalesEmployee"); }
        public int ContactPersonCode { get => throw NotOffered("ContactPersonCode"); set => throw NotOffered("ContactPersonCode"); }
        public int HandledBy { get => Get<int>("HandledBy"); set => Set("HandledBy", value); }
        public BoYesNoEnum Reminder { get => throw NotOffered("Reminder"); set => throw NotOffered("Reminder"); }
        public double ReminderPeriod { get => throw NotOffered("ReminderPeriod"); set => throw NotOffered("ReminderPeriod"); }
        public BoDurations ReminderType { get => throw NotOffered("ReminderType"); set => throw NotOffered("ReminderType"); }
        public string City { get => throw NotOffered("City"); set => throw NotOffered("City"); }
        public BoYesNoEnum Personalflag { get => throw NotOffered("Personalflag"); set => throw NotOffered("Personalflag"); }
        public string Street { get => throw NotOffered("Street"); set => throw NotOffered("Street"); }
        public int ParentobjectId => throw NotOffered("ParentobjectId");
        public string Parentobjecttype => throw NotOffered("Parentobjecttype");
        public string Room { get => throw NotOffered("Room"); set => throw NotOffered("Room"); }
        public BoYesNoEnum Inactiveflag { get => throw NotOffered("Inactiveflag"); set => throw NotOffered("Inactiveflag"); }
        public string State { get => throw NotOffered("State"); set => throw NotOffered("State"); }
        public int PreviousActivity { get => throw NotOffered("PreviousActivity"); set => throw NotOffered("PreviousActivity"); }
        public string Country { get => throw NotOffered("Country"); set => throw NotOffered("Country"); }
        public int Status { get => throw NotOffered("Status"); set => throw NotOffered("Status"); }
        public BoYesNoEnum Tentativeflag { get => throw NotOffered("Tentativeflag"); set => throw NotOffered("Tentativeflag"); }
        public DateTime EndDuedate { get => Get<DateTime>("EndDuedate"); set => Set("EndDuedate", value); }
        public string DocTypeEx { get => throw NotOffered("DocTypeEx"); set => throw NotOffered("DocTypeEx"); }
        public int AttachmentEntry { get => throw NotOffered("AttachmentEntry"); set => throw NotOffered("AttachmentEntry"); }
        public RecurrencePatternEnum RecurrencePattern { get => throw NotOffered("RecurrencePattern"); set => throw NotOffered("RecurrencePattern"); }
        public EndTypeEnum endType { get => throw NotOffered("endType"); set => throw NotOffered("endType"); }
        public DateTime SeriesStartDate => throw NotOffered("SeriesStartDate");
        public DateTime SeriesEndDate { get => throw NotOffered("SeriesEndDate"); set => throw NotOffered("SeriesEndDate"); }
        public int MaxOccurrence { get => throw NotOffered("MaxOccurrence"); set => throw NotOffered("MaxOccurrence"); }
        public int Interval { get => throw NotOffered("Interval"); set => throw NotOffered("Interval"); }
        public BoYesNoEnum Sunday { get => throw NotOffered("Sunday"); set => throw NotOffered("Sunday"); }
        public BoYesNoEnum Monday { get => throw NotOffered("Monday"); set => throw NotOffered("Monday"); }
        public BoYesNoEnum Tuesday { get => throw NotOffered("Tuesday"); set => throw NotOffered("Tuesday"); }
        public BoYesNoEnum Wednesday { get => throw NotOffered("Wednesday"); set => throw NotOffered("Wednesday"); }
        public BoYesNoEnum Thursday { get => throw NotOffered("Thursday"); set => throw NotOffered("Thursday"); }
        public BoYesNoEnum Friday { get => throw NotOffered("Friday"); set => throw NotOffered("Friday"); }
        public BoYesNoEnum Saturday { get => throw NotOffered("Saturday"); set => throw NotOffered("Saturday"); }
        public RepeatOptionEnum RepeatOption { get => throw NotOffered("RepeatOption"); set => throw NotOffered("RepeatOption"); }
        public int BelongedSeriesNum => throw NotOffered("BelongedSeriesNum");
        public BoYesNoEnum IsRemoved => throw NotOffered("IsRemoved");
        public string AddressName { get => throw NotOffered("AddressName"); set => throw NotOffered("AddressName"); }
        public BoAddressType AddressType { get => throw NotOffered("AddressType"); set => throw NotOffered("AddressType"); }
        public int HandledByEmployee { get => Get<int>("HandledByEmployee"); set => Set("HandledByEmployee", value); }
        public RecurrenceSequenceSpecifierEnum RecurrenceSequenceSpecifier { get => throw NotOffered("RecurrenceSequenceSpecifier"); set => throw NotOffered("RecurrenceSequenceSpecifier"); }
        public int RecurrenceDayInMonth { get => throw NotOffered("RecurrenceDayInMonth"); set => throw NotOffered("RecurrenceDayInMonth"); }
        public int RecurrenceMonth { get => throw NotOffered("RecurrenceMonth"); set => throw NotOffered("RecurrenceMonth"); }
        public RecurrenceDayOfWeekEnum RecurrenceDayOfWeek { get => throw NotOffered("RecurrenceDayOfWeek"); set => throw NotOffered("RecurrenceDayOfWeek"); }
        public Fields UserFields => new Fields(new RecordFields(company.Database, "OCLG", Values));
        public int SalesOpportunityId { get => throw NotOffered("SalesOpportunityId"); set => throw NotOffered("SalesOpportunityId"); }
        public int SalesOpportunityLine { get => throw NotOffered("SalesOpportunityLine"); set => throw NotOffered("SalesOpportunityLine"); }
        public ActivityCheckInCollection ActivityCheckIns => throw NotOffered("ActivityCheckIns");
        public int HandledByRecipientList { get => throw NotOffered("HandledByRecipientList"); set => throw NotOffered("HandledByRecipientList"); }
        /// <summary>
        /// As with the params object, these XML methods throw in this stub, unlike SAP, where an
        /// activity can be written to and loaded from XML.
        /// </summary>
        public void ToXMLFile(string bstrFileName) => throw NotOffered("ToXMLFile");
        public string ToXMLString() => throw NotOffered("ToXMLString");
        public string GetXMLSchema() => throw NotOffered("GetXMLSchema");
        public void FromXMLFile(string bstrFileName) => throw NotOffered("FromXMLFile");
        public void FromXMLString(string bstrXML) => throw NotOffered("FromXMLString");
    }
}
