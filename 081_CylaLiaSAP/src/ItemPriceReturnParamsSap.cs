/*
 * Wraps an SAP DI API ItemPriceReturnParams COM object behind the BaseLayer.DI interface. Price,
 * Discount, Currency and the XML read calls forward straight to the wrapped object. FromXMLFile,
 * FromXMLString and ToXMLFile also hand the object and the method name to the inherited Execute
 * after forwarding. The wrapped reference can be replaced through SetOriginalSapObject and is
 * released by DisposeImp.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Log]
    [Wraps(WrapperType = typeof(ItemPriceReturnParams))]
    class ItemPriceReturnParamsSap : BaseCOMBridge, BaseLayer.DI.ItemPriceReturnParams
    {
        ItemPriceReturnParams itempricereturnparams;
        /// <summary>
        /// Backs Token only; it is stored here and never passed to the wrapped object.
        /// </summary>
        string now;

        public ItemPriceReturnParams OriginalSapObject
        {
            get
            {
                return itempricereturnparams;
            }
            // Private so that only this class, namely DisposeImp, can clear the reference.
            private set
            {
                itempricereturnparams = value;
            }
        }

        public ItemPriceReturnParamsSap(ItemPriceReturnParams __itempricereturnparams)
        {
            itempricereturnparams = __itempricereturnparams;
        }
    
        public string Token
        { 
            get 
            { 
                return now;
                
            } 
            set
            {
                now = value;
            }
            
        }
    	public double Price
    	{ 
    		 get 
            { 
    		 return itempricereturnparams.Price;
    		 }
    		
    	}
    
    
    	/// <param name="bstrFileName">[in]</param>
    	public void ToXMLFile (string bstrFileName)
    	{
    		itempricereturnparams.ToXMLFile(bstrFileName);
            // Runs after the forwarded call, so Execute sees the object as it is once the call has
            // finished.
            Execute(OriginalSapObject, "ToXMLFile");
    		
    	}
    
    
    	public double Discount
    	{ 
    		 get 
            { 
    		 return itempricereturnparams.Discount;
    		 }
    		
    	}
    
    
    	public string ToXMLString()
    	{ 
            return itempricereturnparams.ToXMLString();
    	}
    
    
    	public string GetXMLSchema()
    	{ 
            return itempricereturnparams.GetXMLSchema();
    	}
    
    
    	/// <param name="bstrFileName">[in]</param>
    	public void FromXMLFile (string bstrFileName)
    	{
    		itempricereturnparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
    		
    	}
    
    
    	/// <param name="bstrXML">[in]</param>
    	public void FromXMLString (string bstrXML)
    	{
    		itempricereturnparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
    		
    	}

        public string Currency
        {
            get
            {
                return itempricereturnparams.Currency;
            }
        }
    
    	/// <summary>
    	/// Releases the COM object and then nulls the reference, so every member that reads
    	/// itempricereturnparams must not be used after disposal.
    	/// </summary>
    	public override void DisposeImp()
    	{
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return itempricereturnparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at runtime, so an object that is not an
            // ItemPriceReturnParams fails here with a binder error.
            itempricereturnparams = (dynamic)newObject;
        }
    }
}
