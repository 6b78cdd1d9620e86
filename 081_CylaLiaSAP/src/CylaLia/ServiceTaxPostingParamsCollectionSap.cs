/*
 * Adapts a SAPbobsCOM service tax posting parameters collection to the CylaLia.BaseLayer.DI
 * interface by forwarding each member to the wrapped COM object. Item and Add wrap the returned
 * child through Wrapper.GetWrapper with this bridge as parent. They then record it in disposables
 * and call Execute, in that order. Disposal releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer;
using System;
using SAPbobsCOM;



namespace CylaLia
{
    namespace SAP
    {
		[Wraps(WrapperType = typeof(SAPbobsCOM.ServiceTaxPostingParamsCollection))]
		internal class ServiceTaxPostingParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceTaxPostingParamsCollection
		{
		   /// <summary>
		   /// The raw COM collection that every member forwards to; after DisposeImp it is null, so
		   /// later calls throw NullReferenceException.
		   /// </summary>
		   private SAPbobsCOM.ServiceTaxPostingParamsCollection servicetaxpostingparamscollection;
		   public SAPbobsCOM.ServiceTaxPostingParamsCollection OriginalSapObject
		   {
		   get { return servicetaxpostingparamscollection; }
		   private set { servicetaxpostingparamscollection = value; }
		   }
		   public ServiceTaxPostingParamsCollectionSap(SAPbobsCOM.ServiceTaxPostingParamsCollection __servicetaxpostingparamscollection)
		   {
		   servicetaxpostingparamscollection = __servicetaxpostingparamscollection;

		   }
		   private string token;
		   public string Token
		   {
		   get { return token; }
		   set { token =  value; }
		   }

		   public int Count
		   {
		   get { return servicetaxpostingparamscollection.Count; }
		   }

		   /// <summary>
		   /// vtIndex goes unchanged to the COM Item call; the recorded lambda repeats that same
		   /// lookup to fetch the raw child again.
		   /// </summary>
		   public CylaLia.BaseLayer.DI.ServiceTaxPostingParams Item(object vtIndex)
		   {
		   dynamic ret;
		   ret =  Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceTaxPostingParams>(servicetaxpostingparamscollection.Item(vtIndex), this);
		   disposables.Add(new DisposeDecriptor(){BaseObject = ret, GetOriginSAPValueMethod = ()=> servicetaxpostingparamscollection.Item(vtIndex), NameMethod = "Item"});
		   Execute(OriginalSapObject, "Item"); return ret;
		   }
		   public CylaLia.BaseLayer.DI.ServiceTaxPostingParams Add()
		   {
		   dynamic ret;
		   ret =  Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceTaxPostingParams>(servicetaxpostingparamscollection.Add(), this);
		   // The recorded lambda calls Add on the collection again rather than returning the child
		   // created above.
		   disposables.Add(new DisposeDecriptor(){BaseObject = ret, GetOriginSAPValueMethod = ()=>servicetaxpostingparamscollection.Add(), NameMethod = "Add"});
		   Execute(OriginalSapObject, "Add"); return ret;
		   }
		   public void ToXMLFile(string bstrFileName)
		   {
		   servicetaxpostingparamscollection.ToXMLFile(bstrFileName);
		   Execute(OriginalSapObject, "ToXMLFile");  
		   }
		   /// <summary>
		   /// Returns the COM result directly, without wrapping, recording or calling Execute.
		   /// </summary>
		   public string ToXMLString()
		   {
		   dynamic ret;
		   ret =  servicetaxpostingparamscollection.ToXMLString();
		   return ret;
		   }
		   public string GetXMLSchema()
		   {
		   dynamic ret;
		   ret =  servicetaxpostingparamscollection.GetXMLSchema();
		   return ret;
		   }
		   public override void DisposeImp()
		   {
		   CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
		   OriginalSapObject = null;
		   }
		   public override object GetOriginalSapObject()
		   {
		   return servicetaxpostingparamscollection;
		   }
		   public override void SetOriginalSapObject(object newObject)
		   {
		   // Because of the as cast, an object of any other type sets the field to null rather
		   // than throwing.
		   servicetaxpostingparamscollection =  newObject as  SAPbobsCOM.ServiceTaxPostingParamsCollection ;
		   }

		   /// <summary>
		   /// Enumeration is not supported, so callers must loop over Count and Item instead.
		   /// </summary>
		   public System.Collections.IEnumerator GetEnumerator()
		   {
		   	throw new System.NotSupportedException();
		   }
		}
	}
}
