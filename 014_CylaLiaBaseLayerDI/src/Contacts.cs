/*
 * Activity record keyed by an int through GetByKey, exposed read-only as ContactCode. Add and
 * Update return an int, and there is no Remove. GetAsXML, SaveXML and SaveToFile produce XML.
 * Duration and ReminderPeriod are doubles paired with the BoDurations values DurationType and
 * ReminderType.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface Contacts : IDisposable, IBaseSap
    {

        String CardCode { get; set; }
        String Notes { get; set; }
        DateTime ContactDate { get; set; }
        DateTime ContactTime { get; set; }
        DateTime Recontact { get; set; }
        BoYesNoEnum Closed { get; set; }
        DateTime CloseDate { get; set; }
        String Phone { get; set; }
        String Fax { get; set; }
        String Subject { get; set; }
        int DocType { get; set; }
        /// <summary>
        /// DocNum is read-only, while DocEntry, a string here, can be set.
        /// </summary>
        String DocNum { get; }
        String DocEntry { get; set; }
        Attachments Attachments { get; }
        DataBrowser Browser { get; }
        int ContactCode { get; }
        BoMsgPriorities Priority { get; set; }
        String Details { get; set; }
        BoActivities Activity { get; set; }
        int ActivityType { get; set; }
        int Location { get; set; }
        DateTime StartTime { get; set; }
        DateTime EndTime { get; set; }
        double Duration { get; set; }
        BoDurations DurationType { get; set; }
        int SalesEmployee { get; set; }
        int ContactPersonCode { get; set; }
        int HandledBy { get; set; }
        UserFields UserFields { get; }
        BoYesNoEnum Reminder { get; set; }
        double ReminderPeriod { get; set; }
        BoDurations ReminderType { get; set; }
        String City { get; set; }
        BoYesNoEnum Personalflag { get; set; }
        String Street { get; set; }
        /// <summary>
        /// Parent object id and type are both get-only.
        /// </summary>
        int ParentobjectId { get; }
        String Parentobjecttype { get; }
        String Room { get; set; }
        BoYesNoEnum Inactiveflag { get; set; }
        String State { get; set; }
        int PreviousActivity { get; set; }
        String Country { get; set; }
        int Status { get; set; }
        BoYesNoEnum Tentativeflag { get; set; }
        DateTime EndDuedate { get; set; }
        String DocTypeEx { get; set; }
        /// <summary>
        /// Plain int entry number kept alongside the Attachments collection above.
        /// </summary>
        int AttachmentEntry { get; set; }
        DateTime StartDate { get; set; }
        int Add();
        int Update();
        /// <summary>
        /// Returns bool, unlike Add and Update, which return int.
        /// </summary>
        bool GetByKey(int ContactCode);
        /// <summary>
        /// The file name is passed by ref, unlike SaveToFile.
        /// </summary>
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
    }
}
