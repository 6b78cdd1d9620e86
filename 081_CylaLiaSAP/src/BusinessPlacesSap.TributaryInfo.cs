/*
 * Exposes tax and environment settings of a business place by forwarding each property to the
 * wrapped SAPbobsCOM object in businessplaces. Yes/no values are converted between the wrapper and
 * COM enums, and the tributary info collection is wrapped once, on first read, then registered in
 * the shared disposables list.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class BusinessPlacesSap : BaseCOMBridge, BusinessPlaces, IBaseSap
    {
        public int EnvironmentType
        {
            get => businessplaces.EnvironmentType;
            set
            {
                this.businessplaces.EnvironmentType = value;
            }
        }

        public BoYesNoEnum Opting4ICMS
        {
            // Both directions convert, so callers work only with the wrapper's BoYesNoEnum.
            get => this.businessplaces.Opting4ICMS.ConvertEnum< BoYesNoEnum>();
            set
            {
                this.businessplaces.Opting4ICMS = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }

        public BusinessPlaceTributaryInfos TributaryInfos
        {
            get
            {
                // The first read builds the wrapper, and later reads return the same cached
                // instance.
                if (this.tributaryinfos == null)
                {
                    this.tributaryinfos = businessplaces.TributaryInfos.GetWrapper<SAPbobsCOM.BusinessPlaceTributaryInfos>(this);
                    // The descriptor pairs the wrapper with a callback that re-reads the
                    // underlying COM collection, and with the property name.
                    this.disposables.Add(new DisposeDecriptor { BaseObject = this.tributaryinfos, GetOriginSAPValueMethod = () => { return businessplaces.TributaryInfos; }, NameProperty = "TributaryInfos" });
                }
                return this.tributaryinfos;
            }
        }

        /// <summary>
        /// String values pass through unchanged both ways, with no checks in this layer.
        /// </summary>
        public string PaymentClearingAccount
        {
            get => businessplaces.PaymentClearingAccount;
            set
            {
                this.businessplaces.PaymentClearingAccount = value;
            }
        }

        public string GlobalLocationNumber
        {
            get => businessplaces.GlobalLocationNumber;
            set
            {
                this.businessplaces.GlobalLocationNumber = value;
            }
        }

        public string DefaultResourceWarehouseID
        {
            get => businessplaces.DefaultResourceWarehouseID;
            set
            {
                this.businessplaces.DefaultResourceWarehouseID = value;
            }
        }
    }
}
