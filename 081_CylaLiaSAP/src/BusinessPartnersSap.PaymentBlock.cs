/*
 * Exposes payment-block and related fields of a wrapped SAPbobsCOM business partner through the
 * base layer's BusinessPartners interface. Each property forwards its get and set to the shared
 * businesspartners field, so the values live only in that COM object and a setter writes to it at
 * once.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    partial class BusinessPartnersSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BusinessPartners
	{
		/// <summary>
		/// Unlike the other properties here, this one crosses two enum types and converts with
		/// ConvertEnum in each direction.
		/// </summary>
		public BoYesNoEnum PaymentBlock
		{
			
            get
			{
				return businesspartners.PaymentBlock.ConvertEnum<BoYesNoEnum>();
			}
			set
			{
				businesspartners.PaymentBlock = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
			}
		}
		public string ReferenceDetails
		{
			
            get
			{
				return businesspartners.ReferenceDetails;
			}
			set
			{
				businesspartners.ReferenceDetails = value;
			}
		}
		public string HouseBankBranch
		{
			
            get
			{
				return businesspartners.HouseBankBranch;
			}
			set
			{
				businesspartners.HouseBankBranch = value;
			}
		}
		public string OwnerIDNumber
		{
			
            get
			{
				return businesspartners.OwnerIDNumber;
			}
			set
			{
				businesspartners.OwnerIDNumber = value;
			}
		}
		/// <summary>
		/// Passed through as an int with no conversion.
		/// </summary>
		public int PaymentBlockDescription
		{
			
            get
			{
				return businesspartners.PaymentBlockDescription;
			}
			set
			{
				businesspartners.PaymentBlockDescription = value;
			}
		}
		public String TaxExemptionLetterNum
		{
			
            get
			{
				return businesspartners.TaxExemptionLetterNum;
			}
			set
			{
				businesspartners.TaxExemptionLetterNum = value;
			}
		}

    }
}
