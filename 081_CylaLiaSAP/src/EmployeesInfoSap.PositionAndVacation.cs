/*
 * Exposes an employee's position, cost center, company number, attachment entry and vacation
 * balances by passing every get and set straight through to the wrapped employeesinfo object, so
 * reads and writes go to that object with no local copy or validation.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using NLog;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
namespace CylaLia.SAP
{
    internal partial class EmployeesInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeesInfo
    {
        public int AttachmentEntry { get => employeesinfo.AttachmentEntry; set => employeesinfo.AttachmentEntry = value; }
        public int Position { get => employeesinfo.Position; set => employeesinfo.Position = value; }
        public string CostCenterCode { get => employeesinfo.CostCenterCode; set => employeesinfo.CostCenterCode = value; }
        public string CompanyNumber { get => employeesinfo.CompanyNumber; set => employeesinfo.CompanyNumber = value; }
        /// <summary>
        /// Previous-year and current-year vacation are kept as separate integers, and this layer
        /// applies no range or sign check before handing a value on.
        /// </summary>
        public int VacationPreviousYear { get => employeesinfo.VacationPreviousYear; set => employeesinfo.VacationPreviousYear = value; }
        public int VacationCurrentYear { get => employeesinfo.VacationCurrentYear; set => employeesinfo.VacationCurrentYear = value; }


    }
}
