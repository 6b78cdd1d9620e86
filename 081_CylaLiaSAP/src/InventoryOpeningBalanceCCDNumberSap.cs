/*
 * Wraps a SAP Business One DI API InventoryOpeningBalanceCCDNumber COM object behind the CylaLia
 * DI interface of the same name. Each property reads or writes straight through to the wrapped
 * object. The XML import methods and ToXMLFile make the SAP call first and then hand the object
 * and the method name to the inherited Execute. DisposeImp releases the COM object and clears the
 * field, so later member calls have no object to reach.
 */
using System;

using SAPbobsCOM;

using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.InventoryOpeningBalanceCCDNumber))]
    class  InventoryOpeningBalanceCCDNumberSap : BaseCOMBridge , CylaLia.BaseLayer.DI.InventoryOpeningBalanceCCDNumber, System.IDisposable, IBaseSap
	{
		private SAPbobsCOM.InventoryOpeningBalanceCCDNumber inventoryopeningbalanceccdnumber;			
		
		public SAPbobsCOM.InventoryOpeningBalanceCCDNumber OriginalSapObject
		{
			get{ return inventoryopeningbalanceccdnumber; }
			private set { inventoryopeningbalanceccdnumber = value; }
		}
		/// <summary>
		/// Stores the given COM object as it is; a null argument only shows up when a member is
		/// first used.
		/// </summary>
		public InventoryOpeningBalanceCCDNumberSap(SAPbobsCOM.InventoryOpeningBalanceCCDNumber __inventoryopeningbalanceccdnumber)
		{
			inventoryopeningbalanceccdnumber = __inventoryopeningbalanceccdnumber;
		}
		
		/// <summary>
		/// Token lives only in the wrapper and is never passed to the SAP object.
		/// </summary>
		private string token;
		public string Token
		{
			get { return token; }
			set { token =  value; }
		}
			
		public int TrackingNote
        {
			get { return inventoryopeningbalanceccdnumber.TrackingNote;}
			set { inventoryopeningbalanceccdnumber.TrackingNote = value;}
		}		
			
		public int TrackingNoteLine
        {
			get { return inventoryopeningbalanceccdnumber.TrackingNoteLine;}
			set { inventoryopeningbalanceccdnumber.TrackingNoteLine = value;}
		}		
			
		public string CCDNumber
        {
			get { return inventoryopeningbalanceccdnumber.CCDNumber;}
			set { inventoryopeningbalanceccdnumber.CCDNumber = value;}
		}		
			
		public double Quantity
        {
			get { return inventoryopeningbalanceccdnumber.Quantity;}
			set { inventoryopeningbalanceccdnumber.Quantity = value;}
		}		
			
		public string CountryOfOrigin
        {
			get { return inventoryopeningbalanceccdnumber.CountryOfOrigin;}
			set { inventoryopeningbalanceccdnumber.CountryOfOrigin = value;}
		}		
			
		public int SubLineNumber
        {
			get { return inventoryopeningbalanceccdnumber.SubLineNumber;}
			set { inventoryopeningbalanceccdnumber.SubLineNumber = value;}
		}		
			
		public void ToXMLFile (string bstrFileName)
		{
			inventoryopeningbalanceccdnumber.ToXMLFile (bstrFileName);
// Execute runs only if the SAP call returned without throwing, and it receives the same object
// through OriginalSapObject.
Execute(OriginalSapObject, "ToXMLFile");
			}
			
		public string ToXMLString ()
		{
			// ToXMLString and GetXMLSchema return the SAP result directly and make no Execute
			// call.
			return inventoryopeningbalanceccdnumber.ToXMLString ();
			}
			
		public string GetXMLSchema ()
		{
			return inventoryopeningbalanceccdnumber.GetXMLSchema ();
			}
			
		public void FromXMLFile (string bstrFileName)
		{
			inventoryopeningbalanceccdnumber.FromXMLFile (bstrFileName);
Execute(OriginalSapObject, "FromXMLFile");
			}
			
		public void FromXMLString (string bstrXML)
		{
			inventoryopeningbalanceccdnumber.FromXMLString (bstrXML);
Execute(OriginalSapObject, "FromXMLString");
			}
		public override void DisposeImp()
		{
			 // The field is nulled through the private setter so the wrapper keeps no reference to
			 // the released COM object.
			 CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null; 
		}
				public override object GetOriginalSapObject()
		{
			return inventoryopeningbalanceccdnumber;
		}
		public override void SetOriginalSapObject(object newObject)
		{ 
			// The dynamic assignment converts at run time, so an object of another type throws
			// RuntimeBinderException here, while null is stored.
			inventoryopeningbalanceccdnumber = (dynamic)newObject;
		}
	}
}
