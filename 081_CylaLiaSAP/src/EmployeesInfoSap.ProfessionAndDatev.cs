/*
 * Exposes an employee's profession, education, person-group, job-title and DATEV bank settings by
 * forwarding each get and set to the wrapped employeesinfo object, so nothing is cached or checked
 * here. Only the deviating-account-owner flag is translated between the base layer's yes/no enum
 * and the SAPbobsCOM one.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using SAPbobsCOM;
    using PostSharp.Patterns.Diagnostics;

    internal partial class EmployeesInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeesInfo
    {
        /// <summary>
        /// Like the other string properties, a value set here reaches employeesinfo unchanged,
        /// whether null, empty or otherwise.
        /// </summary>
        public string ProfessionStatus
        {
            get => employeesinfo.ProfessionStatus;
            set => employeesinfo.ProfessionStatus = value;
        }

        public string EducationStatus
        {
            get => employeesinfo.EducationStatus;
            set => employeesinfo.EducationStatus = value;
        }

        public string PersonGroup
        {
            get => employeesinfo.PersonGroup;
            set => employeesinfo.PersonGroup = value;
        }

        public string JobTitleCode
        {
            get => employeesinfo.JobTitleCode;
            set => employeesinfo.JobTitleCode = value;
        }

        public string BankCodeForDATEV
        {
            get => employeesinfo.BankCodeForDATEV;
            set => employeesinfo.BankCodeForDATEV = value;
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum DeviatingBankAccountOwner
        {
            // Reading maps the SAPbobsCOM value to the base-layer enum; the setter does the
            // reverse, so both directions go through ConvertEnum.
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(employeesinfo.DeviatingBankAccountOwner);
            set => employeesinfo.DeviatingBankAccountOwner = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
    }
}
