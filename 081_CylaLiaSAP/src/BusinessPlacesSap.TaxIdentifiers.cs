/*
 * Exposes six tax and warehouse settings of a business place by passing every read and write
 * straight to the wrapped businessplaces object, so nothing is cached, converted or checked here.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	internal partial class BusinessPlacesSap : BaseCOMBridge, BusinessPlaces
	{
		/// <summary>
		/// Each get reads businessplaces again, so a change made elsewhere on that object shows
		/// here at once.
		/// </summary>
		public String DefaultWarehouseID
		{
			get
			{
				return businessplaces.DefaultWarehouseID;
			}
			set
			{
				businessplaces.DefaultWarehouseID = value;
			}
		}
		public String DefaultTaxCode
		{
			get
			{
				return businessplaces.DefaultTaxCode;
			}
			set
			{
				businessplaces.DefaultTaxCode = value;
			}
		}
		public String TaxOffice
		{
			get
			{
				return businessplaces.TaxOffice;
			}
			set
			{
				businessplaces.TaxOffice = value;
			}
		}
		/// <summary>
		/// The three federal tax IDs map one to one onto same-named members, with no fallback
		/// between them.
		/// </summary>
		public String FederalTaxID
		{
			get
			{
				return businessplaces.FederalTaxID;
			}
			set
			{
				businessplaces.FederalTaxID = value;
			}
		}
		public String FederalTaxID2
		{
			get
			{
				return businessplaces.FederalTaxID2;
			}
			set
			{
				businessplaces.FederalTaxID2 = value;
			}
		}
		public String FederalTaxID3
		{
			get
			{
				return businessplaces.FederalTaxID3;
			}
			set
			{
				businessplaces.FederalTaxID3 = value;
			}
		}
	}
}
