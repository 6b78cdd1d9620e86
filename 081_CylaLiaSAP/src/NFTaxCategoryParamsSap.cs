/*
 * Adapts a SAP Business One NFTaxCategoryParams COM object to the
 * CylaLia.BaseLayer.DI.NFTaxCategoryParams interface by forwarding members to one private field.
 * The constructor, OriginalSapObject and Get/SetOriginalSapObject all read or replace that field,
 * and DisposeImp releases and clears it. The three XML load and save methods call the base Execute
 * after the COM call; ToXMLString and GetXMLSchema do not.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
  [Wraps(WrapperType = typeof(SAPbobsCOM.NFTaxCategoryParams))]
  internal class NFTaxCategoryParamsSap: BaseCOMBridge ,CylaLia.BaseLayer.DI.NFTaxCategoryParams 
  {
        /// <summary>
        /// Backs Token only; the value stays in this wrapper and is never passed to the COM object.
        /// </summary>
        private string omo;
        public new SAPbobsCOM.NFTaxCategoryParams OriginalSapObject
        {
            [Log(AttributeExclude = true)]
            get
            {

                return nftaxcategoryparams;
            }
            private set
            {
                nftaxcategoryparams = value; 
            }
        }

        public NFTaxCategoryParamsSap(SAPbobsCOM.NFTaxCategoryParams __nftaxcategoryparams)
        {
          nftaxcategoryparams=__nftaxcategoryparams;
        }

     public string Token { [Log(AttributeExclude = true)]
      get { return omo; }
      set { omo= value; } }
    public int AbsId { [Log(AttributeExclude = true)]
get { return nftaxcategoryparams.AbsId; } 
set { nftaxcategoryparams.AbsId = value; } }
    public string Code { [Log(AttributeExclude = true)]
get { return nftaxcategoryparams.Code; } 
set { nftaxcategoryparams.Code = value; } }

    public void ToXMLFile(string bstrFileName)
    {
      nftaxcategoryparams.ToXMLFile(bstrFileName);
      // Comes after the COM call, so Execute is reached only when the write did not throw.
      Execute(OriginalSapObject,"ToXMLFile");
    }

    public string ToXMLString()
    {
      return nftaxcategoryparams.ToXMLString();
    }

    public string GetXMLSchema()
    {
      return nftaxcategoryparams.GetXMLSchema();
    }

    public void FromXMLFile(string bstrFileName)
    {
      nftaxcategoryparams.FromXMLFile(bstrFileName);
      Execute(OriginalSapObject,"FromXMLFile");
    }

    public void FromXMLString(string bstrXML)
    {
      nftaxcategoryparams.FromXMLString(bstrXML);
      Execute(OriginalSapObject,"FromXMLString");
    }

    public override void DisposeImp()
    {
      
      Common.Memory.ReleaseCOMObject(OriginalSapObject);
      // After this, any forwarded member throws NullReferenceException.
      OriginalSapObject = null;
    }



    public override object GetOriginalSapObject()
    {
      return nftaxcategoryparams;
    }



    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic conversion is checked at run time, so an object of another type fails here,
      // not at compile time.
      nftaxcategoryparams = (dynamic)newObject;
    }

    private SAPbobsCOM.NFTaxCategoryParams nftaxcategoryparams;
  }
}
