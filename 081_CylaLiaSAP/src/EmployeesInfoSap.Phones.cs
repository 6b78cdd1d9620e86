/*
 * Exposes an employee's phone numbers, fax, email and start date as properties that read and write
 * straight through to the employeesinfo object, so nothing is stored, checked or converted here.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    internal partial class EmployeesInfoSap: BaseCOMBridge,CylaLia.BaseLayer.DI.EmployeesInfo,CylaLia.BaseLayer.IBaseSap
    {
        public string MobilePhone { get => employeesinfo.MobilePhone; set => employeesinfo.MobilePhone = value; }
        public string Pager { get => employeesinfo.Pager; set => employeesinfo.Pager = value; }
        public string HomePhone { get => employeesinfo.HomePhone; set => employeesinfo.HomePhone = value; }
        public string Fax { get => employeesinfo.Fax; set => employeesinfo.Fax = value; }
        public string eMail { get => employeesinfo.eMail; set => employeesinfo.eMail = value; }
        /// <summary>
        /// The DateTime is handed over unchanged, so any default or minimum date passes through as
        /// is.
        /// </summary>
        public DateTime StartDate { get => employeesinfo.StartDate; set => employeesinfo.StartDate = value; }
    }
}
