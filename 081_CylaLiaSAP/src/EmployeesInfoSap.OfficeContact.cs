/*
 * Exposes six office-contact and reporting fields of an employee; each getter and setter forwards
 * directly to the employeesinfo object, so values are stored there and not in this class.
 */
using System;
using SAPbobsCOM;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class EmployeesInfoSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeesInfo, IDisposable, IBaseSap
    {
        public string WorkStateCode { get => employeesinfo.WorkStateCode; set => employeesinfo.WorkStateCode = value; }
        /// <summary>
        /// These integer codes pass through unchanged, and this class checks no range or existence.
        /// </summary>
        public int Manager { get => employeesinfo.Manager; set => employeesinfo.Manager = value; }
        public int ApplicationUserID { get => employeesinfo.ApplicationUserID; set => employeesinfo.ApplicationUserID = value; }
        public int SalesPersonCode { get => employeesinfo.SalesPersonCode; set => employeesinfo.SalesPersonCode = value; }
        /// <summary>
        /// Phone and extension strings are forwarded without any formatting or validation.
        /// </summary>
        public string OfficePhone { get => employeesinfo.OfficePhone; set => employeesinfo.OfficePhone = value; }
        public string OfficeExtension { get => employeesinfo.OfficeExtension; set => employeesinfo.OfficeExtension = value; }
    }
}
