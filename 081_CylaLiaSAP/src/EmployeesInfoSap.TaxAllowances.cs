/*
 * Exposes an employee's tax exemption and additional-amount settings by forwarding each property
 * to the SAPbobsCOM object held in employeesinfo. Unit properties translate between the CylaLia
 * enum and the SAPbobsCOM enum in both directions. Currency and amount values pass through
 * unchanged, so every read reflects the COM object's current state.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
namespace CylaLia.SAP
{
    partial class EmployeesInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeesInfo, IBaseSap
    {
        public CylaLia.BaseLayer.DI.EmployeeExemptionUnitEnum ExemptionUnit
        {
            // Boxing to object lets the one generic ConvertEnum helper accept either enum type and
            // return the requested one.
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.EmployeeExemptionUnitEnum>((object)employeesinfo.ExemptionUnit);
            set => employeesinfo.ExemptionUnit = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EmployeeExemptionUnitEnum>((object)value);
        }

        public string ExemptionCurrency
        {
            get => employeesinfo.ExemptionCurrency;
            set => employeesinfo.ExemptionCurrency = value;
        }

        public double AdditionalAmount
        {
            get => employeesinfo.AdditionalAmount;
            set => employeesinfo.AdditionalAmount = value;
        }

        /// <summary>
        /// This uses the same enum pair as ExemptionUnit, so both settings offer the same unit
        /// choices.
        /// </summary>
        public CylaLia.BaseLayer.DI.EmployeeExemptionUnitEnum AdditionalUnit
        {
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.EmployeeExemptionUnitEnum>((object)employeesinfo.AdditionalUnit);
            set => employeesinfo.AdditionalUnit = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EmployeeExemptionUnitEnum>((object)value);
        }

        public string AdditionalCurrency
        {
            get => employeesinfo.AdditionalCurrency;
            set => employeesinfo.AdditionalCurrency = value;
        }
    }
}
