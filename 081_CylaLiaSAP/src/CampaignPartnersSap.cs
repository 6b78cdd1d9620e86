/*
 * Adapts a SAPbobsCOM CampaignPartners COM collection to the CampaignPartners interface by
 * forwarding each call to the wrapped COM object. Item and Add wrap the returned COM partner
 * through Wrapper.GetWrapper, passing this instance along. Each also records a descriptor whose
 * lambda can fetch that COM value again. Item, Add, ToXMLFile and Remove then call Execute with
 * the wrapped object and the member name.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.CampaignPartners))]
	internal class CampaignPartnersSap : BaseCOMBridge, CampaignPartners 
	{
		private SAPbobsCOM.CampaignPartners campaignpartners;
		private string token;
		
		public SAPbobsCOM.CampaignPartners OriginalSapObject
		{
			get { return campaignpartners; }
			private set { campaignpartners = value; }
		}
		public CampaignPartnersSap(SAPbobsCOM.CampaignPartners __campaignpartners)
		{
			campaignpartners= __campaignpartners;
		}
  public System.Int32 Count
   { 
     get { 
            
            return campaignpartners.Count;
             
         }
    }
    public CylaLia.BaseLayer.DI.CampaignPartner Item(object vtIndex)
    { 
          
         dynamic res = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CampaignPartner>(campaignpartners.Item(vtIndex), this); 
         // The lambda captures vtIndex, so the descriptor can later ask the collection for the
         // item at that same index.
         disposables.Add(new DisposeDecriptor() {BaseObject = res, GetOriginSAPValueMethod = () =>campaignpartners.Item(vtIndex), NameMethod="Item"} );

         Execute(OriginalSapObject, "Item"); 
         return (CampaignPartner)res;
    }
    public CylaLia.BaseLayer.DI.CampaignPartner Add()
    { 
          
         dynamic res = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CampaignPartner>(campaignpartners.Add(), this); 
         disposables.Add(new DisposeDecriptor() {BaseObject = res, GetOriginSAPValueMethod = () =>campaignpartners.Add(), NameMethod="Add"} );

         Execute(OriginalSapObject, "Add"); 
         return (CampaignPartner)res;
    }
    public void ToXMLFile( System.String bstrFileName)
    {  
        campaignpartners.ToXMLFile( bstrFileName); 
 
        Execute(OriginalSapObject, "ToXMLFile"); 
    }
    public System.String ToXMLString()
    {  
        // Unlike Item, Add, ToXMLFile and Remove, the XML read methods return the COM result
        // directly without calling Execute.
        System.String res = campaignpartners.ToXMLString(); 
 
        return res;
    }
    public System.String GetXMLSchema()
    {  
        System.String res = campaignpartners.GetXMLSchema(); 
 
        return res;
    }
    public System.String Token 
    { 
        // Token is kept only in this wrapper and is never passed to the COM object.
        get { return   (System.String) token; } 
        set { 
 
              token= value;            }
    }
    public void Remove( object  vtIndex)
    {  
        campaignpartners.Remove(vtIndex); 
 
        Execute(OriginalSapObject, "Remove"); 
    }
     public override void DisposeImp()
     {
         // Releases the COM reference and then clears the field, so GetOriginalSapObject returns
         // null afterward.
         CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
         OriginalSapObject = null;
     }
     public override object GetOriginalSapObject()
     {
         return campaignpartners;
     }
     public override void SetOriginalSapObject(object newObject)
     {
         // The dynamic conversion is checked at runtime, so an object that is not a
         // SAPbobsCOM.CampaignPartners fails here with an exception.
         campaignpartners = (dynamic)newObject;
     }

    public System.Collections.IEnumerator GetEnumerator()
    {
        // Enumeration always throws; walk the collection with Count and Item instead.
        throw new System.NotSupportedException();
    }
	}
}
