/*
 * Wraps an SAPbobsCOM CampaignResponseType COM object behind the base-layer CampaignResponseType
 * interface, forwarding property reads and writes and XML import and export to the held object.
 * IsActive converts between the two BoYesNoEnum types on each get and set. ToXMLFile, FromXMLFile
 * and FromXMLString call Execute with the wrapped object after the COM call, while the
 * string-returning XML methods do not. DisposeImp releases the COM object and clears the
 * reference, so any forwarding member used afterwards throws a NullReferenceException.
 */
using CylaLia.BaseLayer;
using System;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using System.Runtime.Versioning;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Extensibility;

namespace CylaLia.SAP
{
	[Log(AttributeTargetMemberAttributes = MulticastAttributes.Assembly | MulticastAttributes.DefaultVisibility)]
	[CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CampaignResponseType))]
	internal class CampaignResponseTypeSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CampaignResponseType, System.IDisposable, CylaLia.BaseLayer.IBaseSap
	{		 
		#region Variables
		private SAPbobsCOM.CampaignResponseType campaignresponsetype;
		#endregion
		public SAPbobsCOM.CampaignResponseType OriginalSapObject { get { return campaignresponsetype; } private set  { campaignresponsetype = value; } }
		/// <summary>
		/// Leaves the wrapped object null, so it must be supplied, for example through
		/// SetOriginalSapObject, before any forwarding member is used.
		/// </summary>
		public CampaignResponseTypeSap()
			: this(null)
		{
		}

		public CampaignResponseTypeSap(SAPbobsCOM.CampaignResponseType __campaignresponsetype )
		{
		   campaignresponsetype = __campaignresponsetype;       
		}
		#region Properties
		/// <summary>
		/// Token is held only in this wrapper and is never passed to the COM object.
		/// </summary>
		private string token;
		public string Token
		{
			get
			{
				return token;
			}
			set
			{
				token = value;
			}
		}
		public string ResponseTypeDescription
		{
			get
			{
				return campaignresponsetype.ResponseTypeDescription;
			}
			set
			{
				campaignresponsetype.ResponseTypeDescription = value;
			}
		}
		public string ResponseType
		{
			get
			{
				return campaignresponsetype.ResponseType;
			}
			set
			{
				campaignresponsetype.ResponseType = value;
			}
		}
		public CylaLia.BaseLayer.DI.BoYesNoEnum IsActive
		{
			get
			{
				// The getter maps the COM enum to the base-layer enum, and the setter maps it back
				// the other way.
				return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(campaignresponsetype.IsActive);
			}
			set
			{
				campaignresponsetype.IsActive = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}
		#endregion

		#region Methods
		public void ToXMLFile(string bstrFileName)
		{
			campaignresponsetype.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}
		public string ToXMLString()
		{
			return campaignresponsetype.ToXMLString();
		}
		public string GetXMLSchema()
		{
			return campaignresponsetype.GetXMLSchema();
		}
		public void FromXMLFile(string bstrFileName)
		{
			campaignresponsetype.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}
		public void FromXMLString(string bstrXML)
		{
			campaignresponsetype.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}
		#endregion

		#region Dispose
		//Set To null all main components/Childs of Object
		public override void DisposeImp()
		{			
			// The release runs before the reference is cleared, because the release call needs the
			// object.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		#endregion
		#region Synchro
		public override object GetOriginalSapObject()
		{
			return campaignresponsetype;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast is checked at run time, so an object of the wrong type fails here
			// rather than at compile time, while null is accepted.
			campaignresponsetype = (dynamic)newObject;
		}
		#endregion
	}

}
