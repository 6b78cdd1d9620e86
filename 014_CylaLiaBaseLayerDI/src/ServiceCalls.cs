using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Fields marked read-only are derived or assigned by the server; only the settable ones feed
    /// Add and Update. Add, Update, Remove and Close return Int32 status codes rather than
    /// throwing, so callers must check them. Activities, Expenses, Solutions and Schedulings are
    /// child collections with their own row cursors. Several values come in pairs: a DateTime date
    /// plus a separate time held as a DateTime or Int32, such as ResolutionDate with
    /// ResolutionTime, or ClosingDate with ClosingTime and ClosingTimeEx. Both halves must be set
    /// together. GetByKey returns false when the ID is not found, and the object then does not hold
    /// that call.
    /// </summary>
    [Log]
    [SAP]
    //An Interface to the service calls in SAP Business One.
    public interface ServiceCalls : IDisposable, IBaseSap
    {
        //Returns the user fields of a service call.
        UserFields UserFields { get; }

        //Returns the data browser object of the current service call.
        DataBrowser Browser { get; }

        //(Read-only) Returns the ID of the current service call.
        Int32 ServiceCallID { get; }

        //Returns or sets the subject of a service call.
        String Subject { get; set; }

        //Returns or sets service call customer code.
        String CustomerCode { get; set; }

        //Returns or sets the customer name of the service call.
        String CustomerName { get; set; }

        //Returns or sets the customer contact person code of the service call.
        Int32 ContactCode { get; set; }

        //Returns or sets the serial number of the manufacturer.
        String ManufacturerSerialNum { get; set; }

        //Returns or sets the serial number of internal customer.
        String InternalSerialNum { get; set; }

        //Returns or sets the contract ID of a service contract.
        Int32 ContractID { get; set; }

        //(Read-only) Returns the end date of the current service add on contract.
        DateTime ContractEndDate { get; }

        //Returns or sets the resolution date to complete a service call.
        DateTime ResolutionDate { get; set; }

        //Returns or sets the time required to resolve service call.
        DateTime ResolutionTime { get; set; }

        //Returns or sets the origin type of a service call.
        Int32 Origin { get; set; }

        //Returns or sets the item code of a service call.
        String ItemCode { get; set; }

        //Returns or sets the item description of a service call.
        String ItemDescription { get; set; }

        //(Read-only) Returns the item group code of a service call.
        Int32 ItemGroupCode { get; }

        //Returns or sets the status type of a service call.
        Int32 Status { get; set; }

        //Returns or sets the priority level to resolve a service call.
        BoSvcCallPriorities Priority { get; set; }

        //Returns or sets the call type category of a service call.
        Int32 CallType { get; set; }

        //Returns or sets the problem code of a service call.
        Int32 ProblemType { get; set; }

        //Returns or sets the call assignee ID of a service call.
        Int32 AssigneeCode { get; set; }

        //Returns or sets the problem  remark of a service call.
        String Description { get; set; }

        //Returns or sets the service call technician ID.
        Int32 TechnicianCode { get; set; }

        //Returns or sets the result of a service call.
        String Resolution { get; set; }

        //Returns the  properties of service call activities.
        ServiceCallActivities Activities { get; }

        //Returns a list of service call expenses.
        ServiceCallInventoryExpenses Expenses { get; }

        //Returns a list of service call solution codes.
        ServiceCallSolutions Solutions { get; }

        //Returns or sets the creation date of a service call.
        DateTime CreationDate { get; set; }

        //Returns or sets the creation time the service call was made.
        DateTime CreationTime { get; set; }

        //(Read-only) Returns the responder ID of a service call.
        Int32 Responder { get; }

        //(Read-only) Returns a The call update time.
        Int32 UpdatedTime { get; }

        //Returns or sets status of service call assignment to queue.
        BoYesNoEnum BelongsToAQueue { get; set; }

        //(Read-only) Returns the time frame by which service calls must be responded to.
        Int32 ResponseByTime { get; }

        //(Read-only) Returns the deadline date by  which customer service calls must be responded to.
        DateTime ResponseByDate { get; }

        //(Read-only) Returns the date by which the service call must be resolved.
        DateTime ResolutionOnDate { get; }

        //(Read-only) Returns the actual time by which time the service call was responded to per the SLA defined.
        Int32 ResponseOnTime { get; }

        //(Read-only) Returns the actual date by which date the service call was responded to per the SLA defined.
        DateTime ResponseOnDate { get; }

        //Returns or sets the time the status of a service call changed to 'Closed'.
        Int32 ClosingTime { get; set; }

        //(Read-only) Returns the date that a service call was last assigned.
        DateTime AssignedDate { get; }

        //Returns or sets the name of the queue assigned to the service call.
        String Queue { get; set; }

        //(Read-only) Returns the ID of the employee responsible for a service call's response.
        Int32 ResponseAssignee { get; }

        //(Read-only) Returns whether this service call is covered under a service contract or not.
        BoYesNoEnum EntitledforService { get; }

        //(Read-only) Returns the service call resolution time.
        Int32 ResolutionOnTime { get; }

        //(Read-only) Returns the service call assignment time.
        Int32 AssignedTime { get; }

        //Returns or sets the date a service call was closed.
        DateTime ClosingDate { get; set; }

        //Returns or sets the numbering series of the service call.
        Int32 Series { get; set; }

        //Returns or sets the number of the service call.
        Int32 DocNum { get; set; }

        //Sets whether the service call is manual or automatic.
        BoYesNoEnum HandWritten { get; set; }

        //(Read-only) Returns the fiscal period indicator of the service call.
        String PeriodIndicator { get; }

        //Returns or sets the scheduled start date of a service call.
        DateTime StartDate { get; set; }

        //Returns or sets the scheduled start time of a service call.
        DateTime StartTime { get; set; }

        //Returns or sets the scheduled end date of a service call.
        DateTime EndDuedate { get; set; }

        //Returns or sets the scheduled end time of a service call.
        DateTime EndTime { get; set; }

        //Returns or sets the scheduled length of a service call.
        Double Duration { get; set; }

        //Returns or sets the type of duration of a service call.
        BoDurations DurationType { get; set; }

        //Returns or sets the reminder per an appointment of a service call.
        BoYesNoEnum Reminder { get; set; }

        //Returns or sets the number of time periods that remain until the reminder for an appointment is set off.
        Double ReminderPeriod { get; set; }

        //Returns or sets the type of time period that remaind until the reminder for the service call is set off.
        BoDurations ReminderType { get; set; }

        //Returns or sets the branch number where a service call appointment takes place.
        Int32 Location { get; set; }

        //Returns or sets the address of the service call.
        String AddressName { get; set; }

        //Returns or sets the type of service call address.
        BoAddressType AddressType { get; set; }

        //Returns or sets the street name of a service call.
        String Street { get; set; }

        //Returns or sets the city name of the service call.
        String City { get; set; }

        //Returns or sets the room number of a service call.
        String Room { get; set; }

        //Returns or sets federal state abbreviation of the service call address.
        String State { get; set; }

        //Returns or sets the country/region code of the service call address.
        String Country { get; set; }

        //Returns or sets whether the service call appointment is int he calendar or not.
        BoYesNoEnum DisplayInCalendar { get; set; }

        //Returns or sets the customer reference number for the service call.
        String CustomerRefNo { get; set; }

        //Returns or sets the problem subtype of the service call.
        Int32 ProblemSubType { get; set; }

        //Returns or sets the attachment number for the service call.
        Int32 AttachmentEntry { get; set; }

        //Returns or sets the closing time of the service call.
        DateTime ClosingTimeEx { get; set; }

        //Represents the service call object's scheduling properties.
        ServiceCallSchedulings Schedulings { get; }

        //Returns or sets the service BP type.
        ServiceTypeEnum ServiceBPType { get; set; }

        //Returns or sets the contact person of a business partner.
        String BPContactPerson { get; set; }

        //Returns or sets the phone number of the contact person.
        String BPPhone1 { get; set; }

        //Returns or sets the alternate telephone number of the contact person.
        String BPPhone2 { get; set; }

        //Returns or sets the cellular phone number of the service call contact person.
        String BPCellular { get; set; }

        //Returns or sets the fax number of the service call contact person.
        String BPFax { get; set; }

        //Returns or sets the business partner email address.
        String BPeMail { get; set; }

        //Returns or sets the code of the business partner project.
        String BPProjectCode { get; set; }

        //Returns or sets the code of the business partner territory.
        Int32 BPTerritory { get; set; }

        //Returns or sets the ship-to code of the business partner.
        String BPShipToCode { get; set; }

        //Returns or sets the address of the business partner.
        String BPShipToAddress { get; set; }

        //Returns or sets the bill to code of the service call business partner.
        String BPBillToCode { get; set; }

        //Returns or sets the bill-to address of the service call business partner.
        String BPBillToAddress { get; set; }
        /// <summary>
        /// This child object holds the business partner address parts and is read-only as a
        /// reference; its members are edited through the returned object.
        /// </summary>
        ServiceCallBPAddressComponents BPAddressComponents { get; }

        //Returns or sets the phone number of the service call customer.
        String Telephone { get; set; }

        //(Read-only) Returns the date of service call update.
        DateTime UpdateDate { get; }

        //(Read-only) Returns alternate business partners code to identify the service call.
        String SupplementaryCode { get; }

        //Adds a new service call to SAP Business One.
        Int32 Add();

        //Serializes the current service call object to an XML file.
        void SaveXML(ref String FileName);

        //Updates a service call object.
        Int32 Update();

        //Removes a service call.
        Int32 Remove();

        //Sets a service call object using a service call ID.
        Boolean GetByKey(Int32 ServiceCallID);

        //Closes the current service call.
        Int32 Close();

        //Returns the service call as an XML string.
        String GetAsXML();

        //Writes a service call to an XML file.
        void SaveToFile(String FileName);
    }
}
