/*
 * Exposes the commission-trade, tax, pricing and electronic-document settings of an SAP business
 * document through the base-layer Documents interface by forwarding to the SAPbobsCOM object held
 * in the field documents. Enum values are translated in both directions with ConvertEnum. The two
 * child objects are wrapped once on first read, cached in fields, and registered in the shared
 * disposables list.
 */
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class DocumentsSap : BaseCOMBridge, BaseLayer.DI.Documents
    {
        #region  BaseLayer.DI.Documents Members

        public BaseLayer.DI.BoYesNoEnum UseBillToAddrToDetermineTax
        {
            // Enum values are converted between the SAP and base-layer types on every get and set,
            // and nothing is cached, so each read reflects the SAP object's current value.
            get => documents.UseBillToAddrToDetermineTax.ConvertEnum<BaseLayer.DI.BoYesNoEnum>();
            set => documents.UseBillToAddrToDetermineTax = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
        }

        public int IssuingReason
        {
            get => documents.IssuingReason;
            set => documents.IssuingReason = value;
        }

        public BaseLayer.DI.PriceModeDocumentEnum PriceMode
        {
            get => documents.PriceMode.ConvertEnum<BaseLayer.DI.PriceModeDocumentEnum>();
            set => documents.PriceMode = value.ConvertEnum<SAPbobsCOM.PriceModeDocumentEnum>();
        }

        public BaseLayer.DI.CommissionTradeTypeEnum CommissionTrade
        {
            get => documents.CommissionTrade.ConvertEnum<BaseLayer.DI.CommissionTradeTypeEnum>();
            set => documents.CommissionTrade = value.ConvertEnum<SAPbobsCOM.CommissionTradeTypeEnum>();
        }

        public BaseLayer.DI.BoYesNoEnum CommissionTradeReturn
        {
            get => documents.CommissionTradeReturn.ConvertEnum<BaseLayer.DI.BoYesNoEnum>();
            set => documents.CommissionTradeReturn = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
        }

        public int SOIWizardId => documents.SOIWizardId;

        public BaseLayer.DI.ElectronicProtocols ElectronicProtocols
        {
            get
            {
                // The wrapper is created only on the first read, so later reads return the same
                // wrapper and add no further disposal entries.
                if (electronicprotocols == null)
                {
                    electronicprotocols = documents.ElectronicProtocols.GetWrapper<SAPbobsCOM.ElectronicProtocols>(this);
                    // The descriptor stores the wrapper, its property name, and a lambda that
                    // reads documents.ElectronicProtocols at the moment it is invoked rather than
                    // when it is registered.
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = electronicprotocols,
                        NameProperty = nameof(ElectronicProtocols),
                        GetOriginSAPValueMethod=() => {return documents.ElectronicProtocols; }
                    });

                }
                return electronicprotocols;
            }
        }

        public BaseLayer.DI.Document_EWayBillDetails EWayBillDetails
        {
            get {
                if (ewaybilldetails == null)
                {
                    // This uses the same lazy pattern as ElectronicProtocols; each getter has to
                    // register its own descriptor, or its wrapper is not tracked in disposables.
                    ewaybilldetails = documents.EWayBillDetails.GetWrapper<SAPbobsCOM.Document_EWayBillDetails>(this);
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = ewaybilldetails,
                        NameProperty = nameof(EWayBillDetails),
                        GetOriginSAPValueMethod = () => { return documents.EWayBillDetails; }
                    });

                }
                return ewaybilldetails;
            }
        }

        public string SAPPassport => documents.SAPPassport;

        #endregion
    }
}
