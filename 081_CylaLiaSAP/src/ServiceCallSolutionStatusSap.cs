/*
 * Wraps a SAP Business One DI API ServiceCallSolutionStatus COM object behind the base layer's
 * interface and forwards every property and XML call to it. The XML calls that write a file or
 * load state also pass the object to the inherited Execute, along with the operation's name.
 * Disposal releases the COM object and nulls it, so any later member access throws.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(ServiceCallSolutionStatus))]
	class ServiceCallSolutionStatusSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCallSolutionStatus
	{
		private ServiceCallSolutionStatus servicecallsolutionstatus;
		/// <summary>
		/// This property and the field share one storage, so SetOriginalSapObject changes what it
		/// returns.
		/// </summary>
		public ServiceCallSolutionStatus OriginalSapObject { get => servicecallsolutionstatus; private set => servicecallsolutionstatus = value; }

		public ServiceCallSolutionStatusSap(ServiceCallSolutionStatus __servicecallsolutionstatus)
		{
			servicecallsolutionstatus = __servicecallsolutionstatus;
		}

		private string token;
		public string Token
		{
			get => token;
			set
			{
				token = value;
			}
		}
		public int StatusId
		{
			get
			{
				return servicecallsolutionstatus.StatusId;
			}
		}
		public string Name
		{
			get
			{
				return servicecallsolutionstatus.Name;
			}

			set
			{
				servicecallsolutionstatus.Name = value;
			}
		}
		public string Description
		{
			get
			{
				return servicecallsolutionstatus.Description;
			}

			set
			{
				servicecallsolutionstatus.Description = value;
			}
		}
		public void ToXMLFile(string bstrFileName)
		{
			servicecallsolutionstatus.ToXMLFile(bstrFileName);
			// Execute runs only after the COM call returns; ToXMLString and GetXMLSchema skip it.
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			return servicecallsolutionstatus.ToXMLString();
		}

		public string GetXMLSchema()
		{
			return servicecallsolutionstatus.GetXMLSchema();
		}

		public void FromXMLFile(string bstrFileName)
		{
			servicecallsolutionstatus.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString(string bstrXML)
		{
			servicecallsolutionstatus.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}


		public override void DisposeImp()
		{
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			// After this, GetOriginalSapObject returns null.
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return servicecallsolutionstatus;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion happens at runtime, so an object of another type throws here,
			// while null is accepted.
			servicecallsolutionstatus = (dynamic)newObject;
		}
	}

}
