/*
 * Wraps a SAPbobsCOM BrazilFuelIndexerParams COM object behind the CylaLia BrazilFuelIndexerParams
 * interface. Properties and XML methods forward straight to the wrapped object. The file and
 * string import and the file export then call the base Execute with the method's name. DisposeImp
 * releases the COM object, and the Get/SetOriginalSapObject overrides let the base class read or
 * replace the wrapped instance.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
     [Wraps(WrapperType = typeof(SAPbobsCOM.BrazilFuelIndexerParams))]
     class BrazilFuelIndexerParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BrazilFuelIndexerParams
     {
          private SAPbobsCOM.BrazilFuelIndexerParams brazilfuelindexerparams;
          public SAPbobsCOM.BrazilFuelIndexerParams OriginalSapObject { get => brazilfuelindexerparams; private set => brazilfuelindexerparams = value; }
          public BrazilFuelIndexerParamsSap(SAPbobsCOM.BrazilFuelIndexerParams __brazilfuelindexerparams) : base()
          {
               brazilfuelindexerparams = __brazilfuelindexerparams;
          }
          /// <summary>
          /// Token is kept on the wrapper itself and is not forwarded to the COM object.
          /// </summary>
          public string Token { get; set; }
          public  int FuelID { get => brazilfuelindexerparams.FuelID; set => brazilfuelindexerparams.FuelID = value; }
          /// <summary>
          /// FuelID is the only forwarded property with a setter; this one and the next two are
          /// read-only.
          /// </summary>
          public  int FuelGroupCode { get => brazilfuelindexerparams.FuelGroupCode; }
          public  string FuelCode { get => brazilfuelindexerparams.FuelCode; }
          public  string Description { get => brazilfuelindexerparams.Description; }
public void ToXMLFile(string bstrFileName) 
{
                brazilfuelindexerparams.ToXMLFile(bstrFileName);
                // Execute runs only after the COM call returns; ToXMLString and GetXMLSchema never
                // call it.
                Execute(OriginalSapObject, "ToXMLFile");
} 
public string ToXMLString() 
{
                return brazilfuelindexerparams.ToXMLString();
} 
public string GetXMLSchema() 
{
                return brazilfuelindexerparams.GetXMLSchema();
} 
public void FromXMLFile(string bstrFileName) 
{
                brazilfuelindexerparams.FromXMLFile(bstrFileName);
                Execute(OriginalSapObject, "FromXMLFile");
} 
public void FromXMLString(string bstrXML) 
{
                brazilfuelindexerparams.FromXMLString(bstrXML);
                Execute(OriginalSapObject, "FromXMLString");
} 
public override void DisposeImp()
{
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
                // After this, any forwarding member would dereference null.
                OriginalSapObject = null;
}
public override object GetOriginalSapObject()
{
                return brazilfuelindexerparams;
}
public override void SetOriginalSapObject(object newObject)
{
                // The cast lets null through but throws InvalidCastException for any other type.
                brazilfuelindexerparams = (SAPbobsCOM.BrazilFuelIndexerParams) newObject;
}
}
}
