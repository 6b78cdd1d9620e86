/*
 * Wraps an SAPbobsCOM technician scheduling COM object behind the library's TechnicianSchedulings
 * interface. Read-only properties and XML methods forward to the wrapped object held in one field.
 * The three void XML methods then pass that object and the method name to the base class's
 * Execute. DisposeImp releases the COM object, and the Get/SetOriginalSapObject overrides let the
 * base class read or replace it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using com = SAPbobsCOM;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof (SAPbobsCOM.TechnicianSchedulings))]
	class TechnicianSchedulingsSap : BaseCOMBridge, TechnicianSchedulings
	{
		public SAPbobsCOM.TechnicianSchedulings OriginalSapObject
		{
			get
			{
				return technicianschedulings;
			}
			private set
			{
				 technicianschedulings=value;
			}
		}
		private SAPbobsCOM.TechnicianSchedulings technicianschedulings;
		
		
		
		public TechnicianSchedulingsSap(com.TechnicianSchedulings __technicianschedulings)
		{
			technicianschedulings=   __technicianschedulings;
		}
		
		
		
		/// <summary>
		/// Token is stored only in this wrapper and is never passed to the COM object.
		/// </summary>
		private string  token;
		public string Token
		{
			get
			{
				return  token;
			}
			set
			{
				 token=value;
			}
		}
		public int ServiceCallID
		{
			get
			{
				return technicianschedulings.ServiceCallID;
			}
		}
		public int SchedulingLineNum
		{
			get
			{
				return technicianschedulings.SchedulingLineNum;
			}
		}
		public DateTime StartDate
		{
			get
			{
				return technicianschedulings.StartDate;
			}
		}
		public DateTime EndDate
		{
			get
			{
				return technicianschedulings.EndDate;
			}
		}
		public BoYesNoEnum IsClosed
		{
			get
			{
				// The COM enum value is converted to the library's own BoYesNoEnum.
				return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(technicianschedulings.IsClosed);
			}
		}
		public void ToXMLFile(String bstrFileName)
		{
			technicianschedulings.ToXMLFile( bstrFileName);
            // Execute runs only after the COM call has returned, and only in the void XML methods.
            Execute(OriginalSapObject, "ToXMLFile");
			
		}
		public String ToXMLString()
		{
			string result;
			result=technicianschedulings.ToXMLString();
			
			return result;
		}
		public String GetXMLSchema()
		{
			string result;
			result=technicianschedulings.GetXMLSchema();
			
			return result;
		}
		public void FromXMLFile(String bstrFileName)
		{
			technicianschedulings.FromXMLFile( bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
			
		}
		public void FromXMLString(String bstrXML)
		{
			technicianschedulings.FromXMLString( bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}
		
		
		public  override void DisposeImp()
		{
			
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			// Once this is null, any later property or method access throws a
			// NullReferenceException.
			OriginalSapObject = null;
			
		}
		
		public override object  GetOriginalSapObject()
		{
			object result;
			result=technicianschedulings ;
			
			return result;
		}
		
		public override void  SetOriginalSapObject(object newObject)
		{
			// A null argument is stored as is; an object of any other type throws
			// InvalidCastException.
			technicianschedulings=   (com.TechnicianSchedulings)    newObject;
		}
	
	
	}
	
}
