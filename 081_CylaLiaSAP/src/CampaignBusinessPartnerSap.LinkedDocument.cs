/*
 * Exposes campaign business partner linked-document and name fields by forwarding each property to
 * the wrapped SAP COM object held in campaignbusinesspartner. Enum properties are converted in
 * both directions through Wrapper.ConvertEnum, between the BaseLayer.DI enums and the SAPbobsCOM
 * enums. UserFields is wrapped on first access and then cached.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
	internal partial class CampaignBusinessPartnerSap:CylaLia.SAP.BaseCom.BaseCOMBridge,CylaLia.BaseLayer.DI.CampaignBusinessPartner
	{
		public CylaLia.BaseLayer.DI.LinkedDocTypeEnum DocType
		{
			// The getter converts the SAP enum into the DI enum, and the setter converts back to
			// the SAP type before assigning it.
			get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.LinkedDocTypeEnum>(campaignbusinesspartner.DocType); }
			set
			{			
				try
				{
				 	campaignbusinesspartner.DocType=Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.LinkedDocTypeEnum> (value);
				}
				catch (Exception)
				{
					throw;
				}		
			}
		}
		public CylaLia.BaseLayer.DI.BoYesNoEnum IsShowLinkedDoc
		{
			get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(campaignbusinesspartner.IsShowLinkedDoc); }
			set
			{			
				try
				{
				 	campaignbusinesspartner.IsShowLinkedDoc=Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum> (value);
				}
				catch (Exception)
				{
					throw;
				}		
			}
		}
		/// <summary>
		/// DocNumber is read-only here, while DocEntry can also be set.
		/// </summary>
		public int DocNumber
		{
			get { return campaignbusinesspartner.DocNumber; }
		}
		public int DocEntry
		{
			get { return campaignbusinesspartner.DocEntry; }
			set
			{			
				try
				{
				 	campaignbusinesspartner.DocEntry=value;
				}
				catch (Exception)
				{
					throw;
				}		
			}
		}
		public Fields UserFields
		{
			get
			{
				// Only the first call creates the wrapper, and later calls return the cached
				// instance.
				if (userfields==null)
				{
					userfields=Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(campaignbusinesspartner.UserFields,this);
					// Adds a descriptor to disposables that holds the wrapper, a delegate that
					// re-reads the SAP UserFields object, and the property name.
					disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor{BaseObject = userfields,GetOriginSAPValueMethod = () => campaignbusinesspartner.UserFields, NameProperty = "UserFields"});
				}
				return userfields;
			}
		}
		public string FirstName
		{
			get { return campaignbusinesspartner.FirstName; }
			set
			{			
				try
				{
				 	campaignbusinesspartner.FirstName=value;
				}
				catch (Exception)
				{
					throw;
				}		
			}
		}
		public string MiddleName
		{
			get { return campaignbusinesspartner.MiddleName; }
			set
			{			
				try
				{
				 	campaignbusinesspartner.MiddleName=value;
				}
				catch (Exception)
				{
					throw;
				}		
			}
		}
	}
}
