/*
 * Exposes VAT group fields by passing each get and set straight through to the wrapped SAPbobsCOM
 * object in vatgroups, converting enums between this layer's types and SAP's. The lines collection
 * is instead wrapped on first access and cached.
 */
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class VatGroupsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, VatGroups
    {
        #region Properties

        public string VatCorrection { get { return vatgroups.VatCorrection; } set { vatgroups.VatCorrection = value; } }
        public CylaLia.BaseLayer.DI.VatGroups_Lines VatGroups_Lines
        {
            get
            {
                // Wraps the SAP lines collection only on first access; later calls return the
                // cached wrapper, so all callers share one instance.
                if (vatgroups_lines == null)
                {
                    vatgroups_lines = this.vatgroups.VatGroups_Lines.GetWrapper<SAPbobsCOM.VatGroups_Lines>(this);
                    // Registers the wrapper in disposables, with the property name and a delegate
                    // that reads the underlying SAP collection again.
                    this.disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = this.vatgroups_lines, GetOriginSAPValueMethod = () => this.vatgroups.VatGroups_Lines, NameProperty = "VatGroups_Lines" });
                }
                return vatgroups_lines;
            }
        }
        
        public string EqualizationTaxAccount { get { return vatgroups.EqualizationTaxAccount; } set { vatgroups.EqualizationTaxAccount = value; } }

        public string ServiceSupply { get { return vatgroups.ServiceSupply; } set { vatgroups.ServiceSupply = value; } }

        /// <summary>
        /// Both directions go through ConvertEnum, so callers see only this layer's enum type.
        /// </summary>
        public BoYesNoEnum Inactive { get { return vatgroups.Inactive.ConvertEnum<BoYesNoEnum>(); } set { vatgroups.Inactive = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(); } }

        public TaxTypeBlackListEnum TaxTypeBlackList { get { return vatgroups.TaxTypeBlackList.ConvertEnum<TaxTypeBlackListEnum>(); } set { vatgroups.TaxTypeBlackList = value.ConvertEnum<SAPbobsCOM.TaxTypeBlackListEnum>(); } }
        #endregion
    }
}
