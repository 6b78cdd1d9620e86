/*
 * Adapts an SAPbobsCOM RelatedDocuments COM object to the CylaLia RelatedDocuments interface by
 * forwarding each property and call to the held object. DocType is converted between the two
 * libraries' enums in both directions. Each action method calls the SAP method first and then
 * passes the wrapped object and the method's name to the inherited Execute. DisposeImp releases
 * the COM object.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using System;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
  [Wraps(WrapperType = typeof(SAPbobsCOM.RelatedDocuments))]
  internal class RelatedDocumentsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.RelatedDocuments
  {
    public SAPbobsCOM.RelatedDocuments OriginalSapObject { get { return relateddocuments; } private set { relateddocuments = value; } }
    SAPbobsCOM.RelatedDocuments relateddocuments;
    public RelatedDocumentsSap(SAPbobsCOM.RelatedDocuments __relateddocuments)
    {
    
      this.relateddocuments =__relateddocuments;
    }
    
    
    string token;
    public string Token{ get { return token;} set {token= value;} }

    public int Count    
    { get {
    return relateddocuments.Count;
    }}

    public CylaLia.BaseLayer.DI.RelatedDocumentTypeEnum DocType    
    {
        get
        {
            // Wrapper.ConvertEnum maps the SAP enum value onto the CylaLia enum, and the setter
            // below maps it the other way.
            return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.RelatedDocumentTypeEnum>((object)relateddocuments.DocType);
        }
        set
        {
            relateddocuments.DocType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RelatedDocumentTypeEnum>((object)value);
        }
    }
    
    public int AbsEntry    
    {
        get
        {
            return relateddocuments.AbsEntry;
        }
        set
        {
            relateddocuments.AbsEntry = value;
        }
    }

    public string UUID    
    { get {
    return relateddocuments.UUID;
    }}

    public void Add()    
    { relateddocuments.Add(); 
          Execute(OriginalSapObject, "Add"); 
    }

    public void Delete()    
    { relateddocuments.Delete(); 
          Execute(OriginalSapObject, "Delete"); 
    }

    public void SetCurrentLine(int LineNum)    
    { relateddocuments.SetCurrentLine(LineNum); 
          Execute(OriginalSapObject, "SetCurrentLine"); 
    }


    public override void DisposeImp()
    {
      CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
      // After this the field is null, so any later member access on this wrapper throws.
      OriginalSapObject = null;
    }

    public override object GetOriginalSapObject()
    {
      return relateddocuments;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic cast defers the type check to run time, so an object that is not a
      // RelatedDocuments fails at this assignment.
      relateddocuments = (dynamic)newObject;
    }

  }
}
