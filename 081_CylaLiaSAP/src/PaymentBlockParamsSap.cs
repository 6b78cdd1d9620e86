/*
 * Wraps a COM PaymentBlockParams object behind the BaseLayer interface, forwarding its properties
 * and XML calls to it. After FromXMLFile, FromXMLString and ToXMLFile, the wrapped object and the
 * method name are passed to the inherited Execute. Token is kept only in the wrapper and never
 * reaches the COM object.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.PaymentBlockParams))]
  internal class PaymentBlockParamsSap : BaseCOMBridge, BaseLayer.DI.PaymentBlockParams
  {
		private SAPbobsCOM.PaymentBlockParams paymentblockparams;
    private string _token=null;
		public SAPbobsCOM.PaymentBlockParams OriginalSapObject 
		{ 
			get 
			{ 
				return paymentblockparams; 
			}
			private set
			{
				paymentblockparams = value;
			}
		}
    public PaymentBlockParamsSap(SAPbobsCOM.PaymentBlockParams __paymentblockparams)
    {
      paymentblockparams = __paymentblockparams;
		}
   
    public string Token
    {
      get
      {
        return _token;
      }
      set
      {
        _token = value;
      }
    }
    public System.Int32 AbsEntry
    {
      get
      {
        return paymentblockparams.AbsEntry;
      }
      set
      {
        paymentblockparams.AbsEntry = value;
      }
    }
    /// <summary>
    /// Read-only here: the wrapper offers no setter for the code.
    /// </summary>
    public string PaymentBlockCode
    {
      get
      {
        return paymentblockparams.PaymentBlockCode;
      }
    }
		public  void ToXMLFile(string bstrFileName)
      {
        paymentblockparams.ToXMLFile(bstrFileName);
        Execute(OriginalSapObject, "ToXMLFile");
      }
      /// <summary>
      /// Unlike the other XML calls, ToXMLString and GetXMLSchema do not call Execute afterwards.
      /// </summary>
      public  string ToXMLString()
      {
        return paymentblockparams.ToXMLString();
      }
      public  string GetXMLSchema()
      {
        return paymentblockparams.GetXMLSchema();
      }
      public  void FromXMLFile(string bstrFileName)
      {
        paymentblockparams.FromXMLFile(bstrFileName);
        Execute(OriginalSapObject, "FromXMLFile");
      }
      public  void FromXMLString(string bstrXML)
      {
        paymentblockparams.FromXMLString(bstrXML);
        Execute(OriginalSapObject, "FromXMLString");
      }

		/// <summary>
		/// Clears the field after release, so forwarding members called later throw
		/// NullReferenceException and GetOriginalSapObject returns null.
		/// </summary>
		public override void DisposeImp()
		{
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
    }

    public override object GetOriginalSapObject()
    {
      return paymentblockparams;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic conversion is checked at run time, so an argument of the wrong type fails here
      // rather than at compile time.
      paymentblockparams = (dynamic)newObject;
    }
  }
}
