/*
 * Contract template record keyed by a string through GetByKey. Add, Update, Remove and Close
 * return int, and XML goes out through GetAsXML, SaveXML or SaveToFile. Coverage is spelled out
 * per weekday as an enabled flag plus start and end DateTime values. Separate include flags cover
 * parts, labor, travel and holidays.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ContractTemplates : IDisposable, IBaseSap
    {

        String TemplateName { get; set; }
        BoYesNoEnum TemplateIsDeleted { get; set; }
        BoYesNoEnum TemplateIsRenewal { get; set; }
        int RemindBeforeRenewal { get; set; }
        BoRemindUnits RemindUnit { get; set; }
        /// <summary>
        /// Response and resolution values are plain ints paired with ResponseUnit and
        /// ResolutionUnit; DurationOfCoverage has no unit member.
        /// </summary>
        int DurationOfCoverage { get; set; }
        int ResponseValue { get; set; }
        BoResolutionUnits ResolutionUnit { get; set; }
        String Description { get; set; }
        BoContractTypes ContractType { get; set; }
        /// <summary>
        /// Each weekday flag pairs with that day's Start and End members below, fourteen DateTime
        /// values in all.
        /// </summary>
        BoYesNoEnum MondayEnabled { get; set; }
        BoYesNoEnum TuesdayEnabled { get; set; }
        BoYesNoEnum WednesdayEnabled { get; set; }
        BoYesNoEnum ThursdayEnabled { get; set; }
        BoYesNoEnum FridayEnabled { get; set; }
        BoYesNoEnum SaturdayEnabled { get; set; }
        BoYesNoEnum SundayEnabled { get; set; }
        DateTime MondayStart { get; set; }
        DateTime MondayEnd { get; set; }
        DateTime TuesdayStart { get; set; }
        DateTime TuesdayEnd { get; set; }
        DateTime WednesdayStart { get; set; }
        DateTime WednesdayEnd { get; set; }
        DateTime ThursdayStart { get; set; }
        DateTime ThursdayEnd { get; set; }
        DateTime FridayStart { get; set; }
        DateTime FridayEnd { get; set; }
        DateTime SaturdayStart { get; set; }
        DateTime SaturdayEnd { get; set; }
        DateTime SundayStart { get; set; }
        DateTime SundayEnd { get; set; }
        BoYesNoEnum IncludeParts { get; set; }
        BoYesNoEnum IncludeLabor { get; set; }
        BoYesNoEnum IncludeTravel { get; set; }
        Attachments Attachments { get; }
        String Remarks { get; set; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        BoYesNoEnum IncludeHolidays { get; set; }
        BoResponseUnit ResponseUnit { get; set; }
        int ResolutionTime { get; set; }
        int AttachmentEntry { get; set; }
        int Add();
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        /// <summary>
        /// Keyed by a string rather than a numeric code.
        /// </summary>
        bool GetByKey(String TemplateName);
        int Close();
        String GetAsXML();
        void SaveToFile(string FileName);
    }
}
