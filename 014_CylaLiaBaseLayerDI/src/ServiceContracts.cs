using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// ContractID is read-only and is given by Add. GetByKey loads an existing contract and returns
    /// false if none matches. Add, Update, Remove and Close return Int32 codes that callers must
    /// check. Each weekday has an Enabled flag plus Start and End times; a day's times only matter
    /// while its flag is Yes. ResolutionTime and ResponseTime are numbers whose meaning depends on
    /// ResolutionUnit and ResponseUnit, so change each pair together. DurationOfCoverage is
    /// read-only and follows from the dates. Lines is a child row cursor.
    /// </summary>
    [Log]
    [SAP]
    //An interface for the service contracts in SAP Business One.
    public interface ServiceContracts : IDisposable, IBaseSap
    {
        //Returns the user fields of a service add-on contract.
        UserFields UserFields { get; }

        //(Read-only) Returns the ID of the current service add-on contract.
        Int32 ContractID { get; }

        //Returns or sets the customer code of the service add-on contract. 
        String CustomerCode { get; set; }

        //Returns or sets the name of the customer of the service add-on contract.
        String CustomerName { get; set; }

        //Returns or sets the ID of the customer contact person.
        Int32 ContactCode { get; set; }

        //Returns or sets the owner ID of the service add-on contract.
        Int32 Owner { get; set; }

        //Returns or sets the status of the service add-on contract.
        BoSvcContractStatus Status { get; set; }

        //Returns of sets the template of the service add-on contract.
        String ContractTemplate { get; set; }

        //Returns  or sets the type of the service add-on contract.
        BoContractTypes ContractType { get; set; }

        //Returns or sets whether the service add-on contract is to be automatically renewed or not.
        BoYesNoEnum Renewal { get; set; }

        //Returns or sets the reminder time of the service add-on contract.
        Int32 ReminderTime { get; set; }

        //Returns or sets the reminder unit of the service add-on contract.
        BoRemindUnits RemindUnit { get; set; }

        //(Read-only) Returns the total coverage period of the service add-on contract.
        Int32 DurationOfCoverage { get; }

        //Returns or sets the start date of the service add-on contract.
        DateTime StartDate { get; set; }

        //Returns or sets the end date of the service add-on contract.
        DateTime EndDate { get; set; }

        //Returns or sets the resolution time of the service add-on contract.
        Int32 ResolutionTime { get; set; }

        //Returns or sets the resolution unit of the service add-on contract.
        BoResolutionUnits ResolutionUnit { get; set; }

        //Returns or sets the remarks of the service add-on contract.
        String Description { get; set; }

        //Returns or sets whether the service add-on contract is valid on Monday.
        BoYesNoEnum MondayEnabled { get; set; }

        //Returns or sets whether the service add-on contract is valid on Tuesday.
        BoYesNoEnum TuesdayEnabled { get; set; }

        //Returns or sets whether the service add-on contract is valid on Wednesday.
        BoYesNoEnum WednesdayEnabled { get; set; }

        //Returns or sets whether the service add-on contract is valid on Thursday.
        BoYesNoEnum ThursdayEnabled { get; set; }

        //Returns or sets whether the service add-on contract is valid on Friday.
        BoYesNoEnum FridayEnabled { get; set; }

        //Returns or sets whether the service add-on contract is valid on Saturday.
        BoYesNoEnum SaturdayEnabled { get; set; }

        //Returns or sets whether the service add-on contract is valid on Sunday.
        BoYesNoEnum SundayEnabled { get; set; }

        //Returns or sets the working hours start time for the service add-on contract on Monday.
        DateTime MondayStart { get; set; }

        //Returns or sets the working hours finish time for the service add-on contract on Monday.
        DateTime MondayEnd { get; set; }

        //Returns or sets the working hours start time for the service add-on contract on Tuesday.
        DateTime TuesdayStart { get; set; }

        //Returns or sets the working hours finish time for the service add-on contract on Tuesday.
        DateTime TuesdayEnd { get; set; }

        //Returns or sets the working hours start time for the service add-on contract on Wednesday.
        DateTime WednesdayStart { get; set; }

        //Returns or sets the working hours finish time for the service add-on contract on Wednesday.
        DateTime WednesdayEnd { get; set; }

        //Returns or sets the working hours start time for the service add-on contract on Thursday.
        DateTime ThursdayStart { get; set; }

        //Returns or sets the working hours finish time for the service add-on contract on Thursday.
        DateTime ThursdayEnd { get; set; }

        //Returns or sets the working hours start time for the service add-on contract on Friday.
        DateTime FridayStart { get; set; }

        //Returns or sets the working hours finish time for the service add-on contract on Friday.
        DateTime FridayEnd { get; set; }

        //Returns or sets the working hours start time for the service add-on contract on Saturday.
        DateTime SaturdayStart { get; set; }

        //Returns or sets the working hours finish time for the service add-on contract on Saturday.
        DateTime SaturdayEnd { get; set; }

        //Returns or sets the working hours start time for the service add-on contract on Sunday.
        DateTime SundayStart { get; set; }

        //Returns or sets the working hours finish time for the service add-on contract on Sunday.
        DateTime SundayEnd { get; set; }

        //Returns or sets whether the service add-on contract includes parts.
        BoYesNoEnum IncludeParts { get; set; }

        //Returns or sets whether the service add-on contract includes labor.
        BoYesNoEnum IncludeLabor { get; set; }

        //Returns or sets whether the service add-on contract includes travel time.
        BoYesNoEnum IncludeTravel { get; set; }

        //(Read-only) Returns the properties of the file attached to the current service add-on contact.
        Attachments Attachments { get; }

        //(Read-only) Returns the description of the template selected.
        String TemplateRemarks { get; }

        //Returns or sets notes on the service add-on contract.
        String Remarks { get; set; }

        //Returns the data browser object of the current service add-on contract.
        DataBrowser Browser { get; }

        //(Read-only) Returns the properties of service contract lines.
        ServiceContract_Lines Lines { get; }

        //Returns or sets whether the service add-on contract includes holidays.
        BoYesNoEnum IncludeHolidays { get; set; }

        //Returns or sets the type of services based on the business partner type.
        BoServiceTypes ServiceType { get; set; }

        //Returns or sets the response time format for the service add-on contract.
        BoResponseUnit ResponseUnit { get; set; }

        //Returns or sets the time window to respond to a service call.
        Int32 ResponseTime { get; set; }

        //Returns or sets the termination date of the service add-on contract.
        DateTime TerminationDate { get; set; }

        //Returns or sets the attachment entry of the service add-on contract.
        Int32 AttachmentEntry { get; set; }

        //Returns or sets the service BP type.
        ServiceTypeEnum ServiceBPType { get; set; }

        //Adds a new service add-on contract to SAP Business One.
        Int32 Add();

        //Serializes the current service add-on contract object to an XML file.
        void SaveXML(ref String FileName);

        //Updates a service add-on contract to SAP Business One.
        Int32 Update();

        //Removes a service add-on contract from SAP Business One.
        Int32 Remove();

        //Sets a service add-on contract by the selected ID.
        Boolean GetByKey(Int32 ContractID);

        //Closes the current service add-on contract.
        Int32 Close();

        //Returns the service add-on contract as an XML string.
        String GetAsXML();

        //Writes the service add-on contract to an XML file.
        void SaveToFile(String FileName);
    }
}
