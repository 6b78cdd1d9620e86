/*
 * Wraps an SAP DI API DiscountGroupLine COM object behind the CylaLia DiscountGroupLine interface,
 * forwarding each property read and write straight to the held COM object. Enum-typed members are
 * translated between the SAP and CylaLia enum types through Wrapper.ConvertEnum, in both
 * directions. The XML load and save calls go to the COM object first and are then handed to the
 * base class Execute with the operation name. The BaseCOMBridge overrides let the base class read,
 * replace and release the wrapped object.
 */
using System;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
namespace CylaLia.SAP
{
 [Wraps(WrapperType = typeof(SAPbobsCOM.DiscountGroupLine))]
       
 class DiscountGroupLineSap:BaseCOMBridge,DiscountGroupLine
  {
       
   /// <summary>
   /// The one COM object that every interface member reads from and writes to; the constructor or
   /// SetOriginalSapObject sets it, and DisposeImp clears it.
   /// </summary>
   private SAPbobsCOM.DiscountGroupLine discountgroupline;
 	
  public SAPbobsCOM.DiscountGroupLine OriginalSapObject
		{
		get {   return discountgroupline;  }
		private set { discountgroupline = value;}
		}

       /// <summary>
       /// Kept only in the wrapper; it is never passed to the COM object.
       /// </summary>
       private string token;

  public DiscountGroupLineSap(SAPbobsCOM.DiscountGroupLine __discountgroupline)
  {
         discountgroupline=__discountgroupline;
  }

  #region Interface synchronise

   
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
    public int AbsEntry
    {
        get
        {
            return discountgroupline.AbsEntry;
        }
    }
    public CylaLia.BaseLayer.DI.DiscountGroupBaseObjectEnum ObjectType
    {
        get
        {
            return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.DiscountGroupBaseObjectEnum>(discountgroupline.ObjectType);
         }
        set
        {
            // The setter converts the other way, from the CylaLia enum to the SAP enum, before
            // assigning.
            discountgroupline.ObjectType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DiscountGroupBaseObjectEnum>(value);
        }
    }
    public string ObjectCode
    {
        get
        {
            return discountgroupline.ObjectCode;
        }
        set
        {
            discountgroupline.ObjectCode = value;
        }
    }
    /// <summary>
    /// Only a getter is exposed, so the discount type cannot be changed through this wrapper.
    /// </summary>
    public CylaLia.BaseLayer.DI.DiscountGroupDiscountTypeEnum DiscountType
    {
        get
        {
            return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.DiscountGroupDiscountTypeEnum>(discountgroupline.DiscountType);
         }
    }
    public double Discount
    {
        get
        {
            return discountgroupline.Discount;
        }
        set
        {
            discountgroupline.Discount = value;
        }
    }
    public double PaidQuantity
    {
        get
        {
            return discountgroupline.PaidQuantity;
        }
        set
        {
            discountgroupline.PaidQuantity = value;
        }
    }
    public double FreeQuantity
    {
        get
        {
            return discountgroupline.FreeQuantity;
        }
        set
        {
            discountgroupline.FreeQuantity = value;
        }
    }
    public double MaximumFreeQuantity
    {
        get
        {
            return discountgroupline.MaximumFreeQuantity;
        }
        set
        {
            discountgroupline.MaximumFreeQuantity = value;
        }
    }
    public void ToXMLFile(string bstrFileName)
    {
        discountgroupline.ToXMLFile(bstrFileName);
        // Execute runs after the COM call and gets the same object plus the method name;
        // ToXMLString and GetXMLSchema return directly without this step.
        Execute(OriginalSapObject, "ToXMLFile");
    }
    public string ToXMLString()
    {
        string bstrXML = discountgroupline.ToXMLString();
        return bstrXML;
    }
    public string GetXMLSchema()
    {
        string bstrXSD = discountgroupline.GetXMLSchema();
        return bstrXSD;
    }
    public void FromXMLFile(string bstrFileName)
    {
        discountgroupline.FromXMLFile(bstrFileName);
        Execute(OriginalSapObject, "FromXMLFile");
    }
    public void FromXMLString(string bstrXML)
    {
        discountgroupline.FromXMLString(bstrXML);
        Execute(OriginalSapObject, "FromXMLString");
    }
    #endregion
    #region BaseCom

   public override void DisposeImp()
   {
      // After the reference is released and nulled, member calls on this wrapper have no object
      // left to forward to.
      CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
   }

   public override object GetOriginalSapObject()
   {
      return discountgroupline;
    }

   public override void SetOriginalSapObject(object newObject)
   {
      // The dynamic cast defers the type check to run time, so an object that is not a
      // DiscountGroupLine fails at this assignment.
      discountgroupline = (dynamic)newObject;
   }

   #endregion
  }
}
