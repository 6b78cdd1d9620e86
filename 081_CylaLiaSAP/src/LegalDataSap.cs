/*
 * Wraps a LegalData business object from the SAP Business One DI API behind the base layer's
 * LegalData interface. Almost every property reads or writes the COM object directly, with enums
 * translated by Wrapper.ConvertEnum in both directions. The detail collection is wrapped on first
 * access and recorded in the inherited disposables list. Three of the XML methods call the
 * inherited Execute after the COM call, and DisposeImp releases the COM object itself.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
  /// <summary>
  /// The Wraps attribute ties this class to the SAPbobsCOM.LegalData type it adapts.
  /// </summary>
  [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.LegalData))]
  class LegalDataSap : BaseCOMBridge, LegalData , IBaseSap
  {
    /// <summary>
    /// The wrapped COM object. OriginalSapObject, GetOriginalSapObject and SetOriginalSapObject all
    /// read or replace this same field.
    /// </summary>
    SAPbobsCOM.LegalData legaldata;
    public SAPbobsCOM.LegalData OriginalSapObject { get { return legaldata; } private set { legaldata = value; } }
    public LegalDataSap(SAPbobsCOM.LegalData __legaldata)
    {
      legaldata = __legaldata;
    }
    /// <summary>
    /// Token is kept only in this wrapper and is never passed to the COM object.
    /// </summary>
    string token;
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
    /// <summary>
    /// Only a getter is offered, so DocEntry cannot be set through this wrapper.
    /// </summary>
    public int DocEntry
    {
      get
      {
        return legaldata.DocEntry;
      }
    }
    public BoAPARDocumentTypes SourceObjectType
    {
      get
      {
        // Each read converts the COM enum into the base-layer enum of the same name, and the
        // setter converts the other way.
        return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoAPARDocumentTypes>(legaldata.SourceObjectType);
      }
      set
      {
        legaldata.SourceObjectType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoAPARDocumentTypes>(value);
      }
    }
    public int SourceObjectEntry
    {
      get
      {
        return legaldata.SourceObjectEntry;
      }
      set
      {
        legaldata.SourceObjectEntry = value;
      }
    }
    public DateTime DateOfPrinting
    {
      get
      {
        return legaldata.DateOfPrinting;
      }
      set
      {
        legaldata.DateOfPrinting = value;
      }
    }
    public DateTime TimeOfPrinting
    {
      get
      {
        return legaldata.TimeOfPrinting;
      }
      set
      {
        legaldata.TimeOfPrinting = value;
      }
    }
    public string PrinterBrand
    {
      get
      {
        return legaldata.PrinterBrand;
      }
      set
      {
        legaldata.PrinterBrand = value;
      }
    }
    public string PrinterType
    {
      get
      {
        return legaldata.PrinterType;
      }
      set
      {
        legaldata.PrinterType = value;
      }
    }
    public string PrinterModel
    {
      get
      {
        return legaldata.PrinterModel;
      }
      set
      {
        legaldata.PrinterModel = value;
      }
    }
    public string PrinterFirmwareVersion
    {
      get
      {
        return legaldata.PrinterFirmwareVersion;
      }
      set
      {
        legaldata.PrinterFirmwareVersion = value;
      }
    }
    public string PrinterDllVersion
    {
      get
      {
        return legaldata.PrinterDllVersion;
      }
      set
      {
        legaldata.PrinterDllVersion = value;
      }
    }
    public string FiscalSeries
    {
      get
      {
        return legaldata.FiscalSeries;
      }
      set
      {
        legaldata.FiscalSeries = value;
      }
    }
    public string FiscalNumber
    {
      get
      {
        return legaldata.FiscalNumber;
      }
      set
      {
        legaldata.FiscalNumber = value;
      }
    }
    public string DocumentNumber
    {
      get
      {
        return legaldata.DocumentNumber;
      }
      set
      {
        legaldata.DocumentNumber = value;
      }
    }
    public int FiscalUserID
    {
      get
      {
        return legaldata.FiscalUserID;
      }
      set
      {
        legaldata.FiscalUserID = value;
      }
    }
    LegalDataDetailCollection legaldatadetailcollection;
    public LegalDataDetailCollection LegalDataDetailCollection
    {
      get
      {
        // The wrapper is created once and then cached, so repeated reads return the same wrapper
        // instead of wrapping the COM collection again.
        if (legaldatadetailcollection == null)
        {
          legaldatadetailcollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.LegalDataDetailCollection>(legaldata.LegalDataDetailCollection, this);
          // The descriptor's delegate reads the collection from the current legaldata field each
          // time it is called, so it follows any object set later through SetOriginalSapObject.
          disposables.Add(new DisposeDecriptor()
          {
            BaseObject = legaldatadetailcollection,
            GetOriginSAPValueMethod = () => { return legaldata.LegalDataDetailCollection; },
            NameProperty = nameof(LegalDataDetailCollection)
          });
        }
        return legaldatadetailcollection;
      }
    }
    public void ToXMLFile(string bstrFileName)
    {
      legaldata.ToXMLFile(bstrFileName);
      // Execute receives the wrapped object after the export. ToXMLString and GetXMLSchema skip
      // this step.
      Execute(OriginalSapObject);
    }
    public string ToXMLString()
    {
      string res = legaldata.ToXMLString();
      return res;
    }
    public string GetXMLSchema()
    {
      string res = legaldata.GetXMLSchema();
      return res;
    }
    public void FromXMLFile(string bstrFileName)
    {
      legaldata.FromXMLFile(bstrFileName);
      // As with ToXMLFile, loading from a file is followed by Execute on the wrapped object.
      Execute(OriginalSapObject);
    }
    public void FromXMLString(string bstrXML)
    {
      legaldata.FromXMLString(bstrXML);
      Execute(OriginalSapObject);
    }
    public override void DisposeImp()
    {
      // The COM object is released first and the reference is cleared after, so any member called
      // later reaches a null object.
      Common.Memory.ReleaseCOMObject(OriginalSapObject);
      OriginalSapObject = null;
    }
    public override object GetOriginalSapObject()
    {
      return legaldata;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // The cast throws InvalidCastException if newObject is not a SAPbobsCOM.LegalData.
      legaldata = (SAPbobsCOM.LegalData)newObject;
    }
  }
}
