/*
 * Declares the downtime document as a UDO bean on table @CT_PF_ODTM, keyed by DocEntry. It holds a
 * document number and series, technician, reporter and closing user ids, separate start and end
 * date and time fields, and a child collection of reason lines.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.DownTime 
{
    [AppEngineUDOBeanAttribute(
        Ignore = false,
        ObjectType = "DownTime",
        ObjectCode = "CT_PF_DownTime",
        TableName = "@CT_PF_ODTM")]
    public interface IDownTime : IUDOBean 
    {
        /// <summary>
        /// DocEntry is the master key and has no setter, so it cannot be assigned through this
        /// interface.
        /// </summary>
        [AppEnginePropertyAttribute(IsMasterKey =true)]
        int DocEntry {get;}
        int DocNum {get;}
        int Period {get;}
        int Instance {get;}
        int Series{get;set;}
        string Handwrtten {get;}
        string Canceled {get;}
        string Object {get;}
        int LogInst {get;}
        int UserSign {get;}
        string Transfered {get;}
        /// <summary>
        /// Status is a read-only string and is a separate property from the writable, enum-typed
        /// U_Status below.
        /// </summary>
        string Status {get;}
        [AppEnginePropertyIgnore()]
        DateTime CreateDate {get;}
        [AppEnginePropertyIgnore()]
        DateTime CreateTime {get;}
        [AppEnginePropertyIgnore()]
        DateTime UpdateDate {get;}
        [AppEnginePropertyIgnore()]
        DateTime UpdateTime {get;}
        [AppEnginePropertyIgnore()]
        string DataSource {get;}
        string U_RscCode  {get;set;}
        int U_MorDE  {get;set;}
        int U_MorDN  {get;set;}
        int U_TechnicID {get;set;}
        int U_ReporterID {get;set;}
        int U_ClosedBy  {get;set;}
        ProcessForce.API.Enumerators.DownTimeStatus U_Status  {get;set;}
        /// <summary>
        /// U_DocDate and U_StartDate are the only properties marked Required here. The end date and
        /// end time carry no such mark.
        /// </summary>
        [AppEnginePropertyAttribute(Required = true)]
        DateTime U_DocDate  {get;set;}
        string U_Remarks  {get;set;}
        string U_OprCode  {get;set;}
        int U_RscLine  {get;set;}
        [AppEnginePropertyAttribute(Required = true)]
        DateTime U_StartDate  {get;set;}
        /// <summary>
        /// Start and end each keep the date and the time in two separate DateTime properties.
        /// </summary>
        DateTime U_StartTime {get;set;}
        DateTime U_EndDate  {get;set;}
        DateTime U_EndTime  {get;set;}
        string U_BaseCode  {get;set;}

        /// <summary>
        /// Reasons has only a getter, so lines are changed through the returned child collection
        /// rather than by replacing it.
        /// </summary>
        IDownTimeLines Reasons {get;}
    }
}
