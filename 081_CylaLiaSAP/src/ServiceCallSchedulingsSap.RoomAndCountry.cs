/*
 * Exposes six address-related string properties of a service call schedule, each passing reads and
 * writes straight to the same-named member of the servicecallschedulings field, with no conversion
 * or validation.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
namespace CylaLia.SAP
{
	partial class ServiceCallSchedulingsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCallSchedulings
	{
		/// <summary>
		/// No trimming or null handling happens here, so values pass through unchanged in both
		/// directions.
		/// </summary>
		public string Room
		{
			get { return servicecallschedulings.Room; }	
			set {  servicecallschedulings.Room = value;  }
		}
		public string State
		{
			get { return servicecallschedulings.State; }	
			set {  servicecallschedulings.State = value;  }
		}
		public string Country
		{
			get { return servicecallschedulings.Country; }	
			set {  servicecallschedulings.Country = value;  }
		}
		public string Address2
		{
			get { return servicecallschedulings.Address2; }	
			set {  servicecallschedulings.Address2 = value;  }
		}
		public string Address3
		{
			get { return servicecallschedulings.Address3; }	
			set {  servicecallschedulings.Address3 = value;  }
		}
		/// <summary>
		/// AddressType stays a plain string here and is not mapped to any enum.
		/// </summary>
		public string AddressType
		{
			get { return servicecallschedulings.AddressType; }	
			set {  servicecallschedulings.AddressType = value;  }
		}
	}
}
