/*
 * Exposes part of a blanket agreement by forwarding to the wrapped SAPbobsCOM object held in
 * blanketagreement. Numeric properties read and write straight through, and enum properties
 * convert between the base-layer and SAPbobsCOM enum types. Child collections are wrapped lazily
 * on first read, cached in a field and registered in the shared disposables list.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class BlanketAgreementSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BlanketAgreement
    {
        #region "Properties"

        public int AttachmentEntry
        {
            get => blanketagreement.AttachmentEntry;
            set => blanketagreement.AttachmentEntry = value;
        }

        public CylaLia.BaseLayer.DI.BlanketAgreements_ItemsLines BlanketAgreements_ItemsLines
        {
            get
            {
                // The null check means the wrapper is created and registered only on the first
                // read. Later reads return the cached instance, so disposables gains one entry per
                // property rather than one per access.
                if (blanketagreements_itemslines == null)
                {
                    blanketagreements_itemslines = Wrapper.Wrapper.GetWrapper(blanketagreement.BlanketAgreements_ItemsLines, this);
                    // The descriptor pairs the wrapper with a lambda that re-reads the live COM
                    // collection and with the property's name.
                    disposables.Add(new DisposeDecriptor { BaseObject = blanketagreements_itemslines, GetOriginSAPValueMethod = () => blanketagreement.BlanketAgreements_ItemsLines, NameProperty = "BlanketAgreements_ItemsLines" });
                }
                return blanketagreements_itemslines;
            }
        }

        public double SettlementProbability
        {
            get => blanketagreement.SettlementProbability;
            set => blanketagreement.SettlementProbability = value;
        }

        public CylaLia.BaseLayer.DI.Fields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper(blanketagreement.UserFields, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => blanketagreement.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        public CylaLia.BaseLayer.DI.BlanketAgreementMethodEnum AgreementMethod
        {
            // The getter converts the SAPbobsCOM value to the base-layer enum, and the setter
            // converts in the opposite direction.
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BlanketAgreementMethodEnum>(blanketagreement.AgreementMethod);
            set => blanketagreement.AgreementMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BlanketAgreementMethodEnum>(value);
        }

        public int PaymentTerms
        {
            get => blanketagreement.PaymentTerms;
            set => blanketagreement.PaymentTerms = value;
        }

        public int PriceList
        {
            get => blanketagreement.PriceList;
            set => blanketagreement.PriceList = value;
        }

        #endregion
    }
}
