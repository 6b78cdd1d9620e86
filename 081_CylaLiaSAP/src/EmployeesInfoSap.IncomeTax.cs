/*
 * Exposes the employee's income-tax settings by passing each property get and set straight through
 * to the wrapped employeesinfo object.
 */
namespace CylaLia.SAP
{
    using CylaLia.SAP.BaseCom;

    internal partial class EmployeesInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeesInfo
    {
        /// <summary>
        /// These accessors keep no copy and do no checks or conversion, so every read and write
        /// goes directly to the wrapped object.
        /// </summary>
        public string MunicipalityKey { get => this.employeesinfo.MunicipalityKey; set => this.employeesinfo.MunicipalityKey = value; }
        public string TaxClass { get => this.employeesinfo.TaxClass; set => this.employeesinfo.TaxClass = value; }
        public string IncomeTaxLiability { get => this.employeesinfo.IncomeTaxLiability; set => this.employeesinfo.IncomeTaxLiability = value; }
        public string Religion { get => this.employeesinfo.Religion; set => this.employeesinfo.Religion = value; }
        public string PartnerReligion { get => this.employeesinfo.PartnerReligion; set => this.employeesinfo.PartnerReligion = value; }
        /// <summary>
        /// The amount passes through as a double, with no rounding here.
        /// </summary>
        public double ExemptionAmount { get => this.employeesinfo.ExemptionAmount; set => this.employeesinfo.ExemptionAmount = value; }
    }
}
