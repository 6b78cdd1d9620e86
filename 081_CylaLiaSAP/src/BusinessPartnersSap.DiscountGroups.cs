/*
 * Exposes a business partner's verification number, 347 operation settings and discount group
 * settings by forwarding each read and write to the SAPbobsCOM object held in businesspartners.
 * Enum values pass through Wrapper.ConvertEnum on every get and set, so callers see only this
 * layer's enum types. The discount group collection is wrapped on first access, cached in
 * discountgroups and registered in disposables.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class BusinessPartnersSap : BaseCOMBridge, BusinessPartners
    {
        public string VerificationNumber
        {
            get
            {
                // A plain string, so it is forwarded with no conversion, unlike the enum
                // properties below.
                return businesspartners.VerificationNumber;
            }
            set
            {
                businesspartners.VerificationNumber = value;
            }
        }
        public OperationCode347Enum OperationCode347
        {
            get
            {
                // ConvertEnum maps between this layer's enum and the SAPbobsCOM enum of the same
                // name; the getter and setter convert in opposite directions, so each enum
                // property needs both.
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<OperationCode347Enum>(businesspartners.OperationCode347);
            }
            set
            {
                businesspartners.OperationCode347 = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.OperationCode347Enum>(value);
            }
        }
        public BoYesNoEnum InsuranceOperation347
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(businesspartners.InsuranceOperation347);
            }
            set
            {
                businesspartners.InsuranceOperation347 = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public DiscountGroupBaseObjectEnum DiscountBaseObject
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<DiscountGroupBaseObjectEnum>(businesspartners.DiscountBaseObject);
            }
            set
            {
                businesspartners.DiscountBaseObject = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DiscountGroupBaseObjectEnum>(value);
            }
        }
        public DiscountGroupRelationsEnum DiscountRelations
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<DiscountGroupRelationsEnum>(businesspartners.DiscountRelations);
            }
            set
            {
                businesspartners.DiscountRelations = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DiscountGroupRelationsEnum>(value);
            }
        }
        public DiscountGroups DiscountGroups
        {
            get
            {
                // The cast to object makes this a plain reference test, so no == operator defined
                // for DiscountGroups takes part.
                if ((object)discountgroups == null)
                {
                    // The wrapper is built once and cached, so later reads return the same
                    // instance.
                    discountgroups = (DiscountGroups)(dynamic)CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DiscountGroups>(businesspartners.DiscountGroups, this);
                    // Registered only on first creation, so each cached wrapper gets exactly one
                    // descriptor, which also keeps a delegate that re-reads the underlying
                    // collection.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = discountgroups,
                        GetOriginSAPValueMethod = () => { return businesspartners.DiscountGroups; },
                        NameProperty = nameof(DiscountGroups)
                    });
                }
                return discountgroups;
            }
        }
    }
}
