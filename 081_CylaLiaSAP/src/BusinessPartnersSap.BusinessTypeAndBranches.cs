/*
 * Exposes part of a business partner's properties by passing each get and set straight through to
 * the underlying businesspartners object, so these properties store no value here. The branch
 * assignment is the exception: it is wrapped on first access, cached in a field and recorded in
 * the shared disposables list, so later reads return the same wrapper.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;

namespace CylaLia.SAP {
    internal partial class BusinessPartnersSap : BaseCOMBridge, BusinessPartners
    {
        #region BusinessPartners Properties

        public int CampaignNumber
        {
            get => businesspartners.CampaignNumber;
            set => businesspartners.CampaignNumber = value;
        }

        public string VATRegistrationNumber
        {
            get => businesspartners.VATRegistrationNumber;
            set => businesspartners.VATRegistrationNumber = value;
        }

        public string RepresentativeName
        {
            get => businesspartners.RepresentativeName;
            set => businesspartners.RepresentativeName = value;
        }

        public string IndustryType
        {
            get => businesspartners.IndustryType;
            set => businesspartners.IndustryType = value;
        }

        public string BusinessType
        {
            get => businesspartners.BusinessType;
            set => businesspartners.BusinessType = value;
        }

        public BPBranchAssignment BPBranchAssignment
        {
            get
            {
                // This null check builds and registers the wrapper only once; without it, every
                // read would add another descriptor to disposables.
                if (bpbranchassignment == null)
                {
                    bpbranchassignment = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BPBranchAssignment>(businesspartners.BPBranchAssignment, this);
                    // The descriptor holds a lambda that reads businesspartners.BPBranchAssignment
                    // again when it is called, rather than a captured value, along with the
                    // property name.
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = bpbranchassignment,
                        GetOriginSAPValueMethod = () => businesspartners.BPBranchAssignment,
                        NameProperty = nameof(BPBranchAssignment)
                    });
                }
                return bpbranchassignment;
            }
        }
        #endregion BusinessPartners Properties

    }
}
