/*
 * Exposes a few company administration settings by passing each read and write through to the
 * wrapped admininfo object. Text values pass through unchanged, while yes/no flags are converted
 * between this layer's BoYesNoEnum and the SAPbobsCOM enum by Wrapper.ConvertEnum, in one
 * direction for getters and the other for setters. One flag has only a getter.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class AdminInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AdminInfo, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        public string State
        {
            get
            {
                // Nothing is cached here, so each access reads the wrapped object's current value.
                return this.admininfo.State;
            }
            set
            {
                this.admininfo.State = value;
            }
        }
        public CylaLia.BaseLayer.DI.BoYesNoEnum CalculateRowDiscount
        {
            get
            {
                // The SAP value is boxed to object before ConvertEnum maps it to this layer's
                // enum; the setter below maps the other way.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>((object)this.admininfo.CalculateRowDiscount);
            }
            set
            {
                this.admininfo.CalculateRowDiscount = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((object)value);
            }
        }
        /// <summary>
        /// With only a getter, callers of this wrapper can read this flag but never assign it.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum BankStatementInstalled
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>((object)this.admininfo.BankStatementInstalled);
            }
        }
        public string UniqueTaxPayerReference
        {
            get
            {
                return this.admininfo.UniqueTaxPayerReference;
            }
            set
            {
                this.admininfo.UniqueTaxPayerReference = value;
            }
        }
        public string EmployerReference
        {
            get
            {
                return this.admininfo.EmployerReference;
            }
            set
            {
                this.admininfo.EmployerReference = value;
            }
        }
        public CylaLia.BaseLayer.DI.BoYesNoEnum PeriodStatusAutoChange
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>((object)this.admininfo.PeriodStatusAutoChange);
            }
            set
            {
                this.admininfo.PeriodStatusAutoChange = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((object)value);
            }
        }
    }
}
