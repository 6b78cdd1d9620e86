/*
 * Wraps an SAPbobsCOM MobileServerDateTime COM object behind the MobileServerDateTime interface,
 * reading Date and Time straight from it and forwarding XML export and import calls. ToXMLFile,
 * FromXMLFile and FromXMLString also pass their method name to the base bridge's Execute after the
 * forwarded call. The wrapped object can be replaced through SetOriginalSapObject and is released
 * on disposal.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;


namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.MobileServerDateTime))]
	internal class MobileServerDateTimeSap : BaseCOMBridge, MobileServerDateTime
	{
		SAPbobsCOM.MobileServerDateTime mobileserverdatetime;
		/// <summary>
		/// Held only by this wrapper; it is never passed to or read from the wrapped object.
		/// </summary>
		private string token;
		public SAPbobsCOM.MobileServerDateTime OriginalSapObject
		{
			get { return mobileserverdatetime; }
			private set
			{ mobileserverdatetime = value; }
		}

		public MobileServerDateTimeSap(SAPbobsCOM.MobileServerDateTime __mobileserverdatetime)
		{
			mobileserverdatetime  = __mobileserverdatetime;
		}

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
		public DateTime Date
		{
			get
			{
				return mobileserverdatetime.Date;
			}
		}

		public DateTime Time
		{
			get
			{
				return mobileserverdatetime.Time;
			}
		}

		public void ToXMLFile(string bstrFileName)
		{
			mobileserverdatetime.ToXMLFile(bstrFileName);
			// Runs only after the forwarded call returns; ToXMLString and GetXMLSchema do not take
			// this step.
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			return mobileserverdatetime.ToXMLString();
		}

		public string GetXMLSchema()
		{
			return mobileserverdatetime.GetXMLSchema();
		}

		public void FromXMLFile(string bstrFileName)
		{
			mobileserverdatetime.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString(string bstrXML)
		{
			mobileserverdatetime.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}

		public override void DisposeImp()
        	{
            		CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            		// Once cleared, later Date, Time or XML calls throw NullReferenceException
            		// instead of reaching the released COM object.
            		OriginalSapObject = null;
        	}

        	public override object GetOriginalSapObject()
        	{
            		return mobileserverdatetime;
        	}

        	public override void SetOriginalSapObject(object newObject)
        	{
            		// The dynamic cast defers the type check, so an object of the wrong type fails
            		// here at runtime.
            		mobileserverdatetime = (dynamic)newObject;
        	}
	
	}
	
}
