/*
 * Wraps an SAP Business One DI API Campaign COM object behind the Campaign interface: scalar
 * properties pass straight through, and enums are mapped both ways between this library's enum
 * types and the SAPbobsCOM ones with Wrapper.ConvertEnum. Child collections are wrapped on first
 * access, cached, and registered in the inherited disposables list. ToXMLFile and the two FromXML
 * methods call the COM object first and then hand it to the inherited Execute with the method's
 * name. DisposeImp releases the COM object and clears the reference.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.Campaign))]
    class CampaignSap : BaseCOMBridge, Campaign
    {
        /// <summary>
        /// Every property and method reads through this field, so replacing it via
        /// SetOriginalSapObject redirects all of them to the new COM object.
        /// </summary>
        SAPbobsCOM.Campaign campaign;
        public SAPbobsCOM.Campaign OriginalSapObject { get => campaign; private set => campaign = value; }
        public CampaignSap(SAPbobsCOM.Campaign __campaign)
        { campaign = __campaign; }
        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        string token;
        public string Token { get => token; set => token = value; }
        /// <summary>
        /// Read-only here because only a getter is forwarded.
        /// </summary>
        public int CampaignNumber { get => campaign.CampaignNumber; }
        public string CampaignName { get => campaign.CampaignName; set => campaign.CampaignName = value; }
        /// <summary>
        /// The getter converts the SAPbobsCOM value to the wrapper enum, and the setter converts
        /// back, so callers never see the COM enum type.
        /// </summary>
        public CampaignTypeEnum CampaignType { get => (SAP.Wrapper.Wrapper.ConvertEnum<CampaignTypeEnum>(campaign.CampaignType)); set => campaign.CampaignType = (SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CampaignTypeEnum>(value)); }
        public string TargetGroup { get => campaign.TargetGroup; set => campaign.TargetGroup = value; }
        public int Owner { get => campaign.Owner; set => campaign.Owner = value; }
        public CampaignStatusEnum Status { get => (SAP.Wrapper.Wrapper.ConvertEnum<CampaignStatusEnum>(campaign.Status)); set => campaign.Status = (SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CampaignStatusEnum>(value)); }
        public DateTime StartDate { get => campaign.StartDate; set => campaign.StartDate = value; }
        public DateTime FinishDate { get => campaign.FinishDate; set => campaign.FinishDate = value; }
        public string Remarks { get => campaign.Remarks; set => campaign.Remarks = value; }
        public BoYesNoEnum GeneratedByWizard { get => (SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(campaign.GeneratedByWizard)); set => campaign.GeneratedByWizard = (SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value)); }
        public int AttachementsEntry { get => campaign.AttachementsEntry; set => campaign.AttachementsEntry = value; }
        CampaignBusinessPartners campaignbusinesspartners;
        /// <summary>
        /// The child wrapper is built once, on the first get, and reused afterwards. Its
        /// disposables entry stores a lambda rather than the current COM child, so the base class
        /// reads campaign.CampaignBusinessPartners at the time it calls the lambda.
        /// </summary>
        public CampaignBusinessPartners CampaignBusinessPartners { get { if (campaignbusinesspartners == null)
                {
                    campaignbusinesspartners = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CampaignBusinessPartners>(campaign.CampaignBusinessPartners, this);
                disposables.Add(new DisposeDecriptor { BaseObject = campaignbusinesspartners, GetOriginSAPValueMethod = () => { return campaign.CampaignBusinessPartners; }, NameProperty = nameof(CampaignBusinessPartners) });
                } return campaignbusinesspartners; } }
        CampaignItems campaignitems;
        public CampaignItems CampaignItems { get { if (campaignitems == null)
                {
                    campaignitems = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CampaignItems>(campaign.CampaignItems, this);
                disposables.Add(new DisposeDecriptor { BaseObject = campaignitems, GetOriginSAPValueMethod = () => { return campaign.CampaignItems; }, NameProperty = nameof(CampaignItems) });
                } return campaignitems; } }
        CampaignPartners campaignpartners;
        public CampaignPartners CampaignPartners { get { if (campaignpartners == null)
                {
                    campaignpartners = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CampaignPartners>(campaign.CampaignPartners, this);
                disposables.Add(new DisposeDecriptor { BaseObject = campaignpartners, GetOriginSAPValueMethod = () => { return campaign.CampaignPartners; }, NameProperty = nameof(CampaignPartners) });
                } return campaignpartners; } }
        Fields userfields;
        public Fields UserFields { get { if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(campaign.UserFields, this);
                disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => { return campaign.UserFields; }, NameProperty = nameof(UserFields) });
                } return userfields; } }
        /// <summary>
        /// Unlike the other enum properties, this one has no extra parentheses, but the conversion
        /// works the same way in both directions.
        /// </summary>
        public TargetGroupTypeEnum TargetGroupType { get => SAP.Wrapper.Wrapper.ConvertEnum<TargetGroupTypeEnum>(campaign.TargetGroupType); set => campaign.TargetGroupType = SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TargetGroupTypeEnum>(value); }
        public void ToXMLFile(string bstrFileName)
        {
            campaign.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so an exception from ToXMLFile skips
            // it.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            string returnValue;
            // The string methods return the COM result directly and do not call Execute.
            returnValue = campaign.ToXMLString();
            return returnValue;
        }
        public string GetXMLSchema()
        {
            string returnValue;
            returnValue = campaign.GetXMLSchema();
            return returnValue;
        }
        public void FromXMLFile(string bstrFileName)
        {
            campaign.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            campaign.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
		public override void DisposeImp()
		{
			// The COM object is released before the field is cleared through the private setter.
			// After this, every pass-through member dereferences null.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			return campaign;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast defers the type check to run time, so an object that cannot convert
			// to SAPbobsCOM.Campaign throws here. Cached child wrappers are not reset by this
			// method.
			campaign = (dynamic)newObject;
		}
	}
}
