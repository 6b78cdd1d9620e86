/*
 * Exposes tax-office, health-insurance and social-insurance string fields by passing every get and
 * set straight through to the employeesinfo object, so this part of the class holds no state of
 * its own and changes no values.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class EmployeesInfoSap : BaseCOMBridge, EmployeesInfo
    {
        /// <summary>
        /// Like each property below, this one needs employeesinfo to be assigned before first
        /// access.
        /// </summary>
        public string TaxOfficeName
        {
            get { return employeesinfo.TaxOfficeName; }
            // Values, including null or empty strings, go to employeesinfo without checks or
            // conversion.
            set { employeesinfo.TaxOfficeName = value; }
        }

        public string TaxOfficeNumber
        {
            get { return employeesinfo.TaxOfficeNumber; }
            set { employeesinfo.TaxOfficeNumber = value; }
        }

        public string HealthInsuranceName
        {
            get { return employeesinfo.HealthInsuranceName; }
            set { employeesinfo.HealthInsuranceName = value; }
        }

        public string HealthInsuranceCode
        {
            get { return employeesinfo.HealthInsuranceCode; }
            set { employeesinfo.HealthInsuranceCode = value; }
        }

        public string HealthInsuranceType
        {
            get { return employeesinfo.HealthInsuranceType; }
            set { employeesinfo.HealthInsuranceType = value; }
        }

        public string SocialInsuranceNumber
        {
            get { return employeesinfo.SocialInsuranceNumber; }
            set { employeesinfo.SocialInsuranceNumber = value; }
        }
    }
}
