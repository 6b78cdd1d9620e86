/*
 * Exposes a business place record by forwarding each property get and set straight to the wrapped
 * SAP COM object in businessplaces. Yes/no values are converted both ways between the wrapper's
 * BoYesNoEnum and SAPbobsCOM.BoYesNoEnum with Wrapper.ConvertEnum. The string and Disabled
 * accessors call the empty OnGetProperty or InitSetCall hooks first. The IENumbers sub-object is
 * wrapped on first access and recorded in the shared disposables list.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class BusinessPlacesSap : BaseCOMBridge, BusinessPlaces
    {

        public BoYesNoEnum MainBPL
        {
            // Nothing is cached here, so every get reads the COM object again and every set writes
            // to it at once.
            [Log] get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(businessplaces.MainBPL);
            [Log] set => businessplaces.MainBPL = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
        public string TaxOfficeNo
        {
            [Log]
            get
            {
                OnGetProperty();
                return businessplaces.TaxOfficeNo; 
            }
            [Log]
            set
            {
                InitSetCall();
                businessplaces.TaxOfficeNo = value;
            }
        }

        public BoYesNoEnum Disabled {
            [Log]
            get
            {
                OnGetProperty();
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(businessplaces.Disabled);
            }
            [Log]
            set
            {
                InitSetCall();
                // The value is converted before assignment because the COM property takes
                // SAPbobsCOM.BoYesNoEnum, not the wrapper's enum.
                businessplaces.Disabled = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BusinessPlaceIENumbers IENumbers
        {
            get
            {
                // The wrapper is built once and kept in ienumbers, so later reads return the same
                // instance.
                if (ienumbers is null)
                {
                    ienumbers = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BusinessPlaceIENumbers>(businessplaces.IENumbers, this);
                    // The descriptor stores the wrapper, a delegate that reads
                    // businessplaces.IENumbers again, and the property name, so the cached
                    // sub-wrapper is tracked with its source.
                    disposables.Add(new DisposeDecriptor { BaseObject = ienumbers, GetOriginSAPValueMethod = () => businessplaces.IENumbers, NameProperty = nameof(IENumbers) });
                }
               
                return ienumbers;
            }
        }

        public string DefaultCustomerID
        {
            [Log]
            get
            {
                OnGetProperty();
                return businessplaces.DefaultCustomerID;
            }
            [Log]
            set
            {
                InitSetCall();
                businessplaces.DefaultCustomerID = value;
            }
        }

        public string DefaultVendorID
        {
            [Log]
            get
            {
                OnGetProperty();
                return businessplaces.DefaultVendorID;
            }
            [Log]
            set
            {
                InitSetCall();
                businessplaces.DefaultVendorID = value;
            }
        }

        /// <summary>
        /// Runs before each read of the underlying object; the value is read straight from it, so
        /// there is nothing to prepare.
        /// </summary>
        private void OnGetProperty()
        {
        }

        /// <summary>
        /// Runs before each write to the underlying object; the value is written straight to it, so
        /// there is nothing to prepare.
        /// </summary>
        private void InitSetCall()
        {
        }
    }
}
