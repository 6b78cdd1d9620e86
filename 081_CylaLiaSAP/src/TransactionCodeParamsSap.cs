/*
 * Wraps one SAPbobsCOM TransactionCodeParams COM object behind the CylaLia TransactionCodeParams
 * interface. Code, Description and the XML methods pass straight through to the wrapped object,
 * while Token lives only in this wrapper. The void XML calls then hand the object and the method
 * name to Execute. DisposeImp releases the COM object and clears the shared field.
 */
using System;
using PostSharp.Patterns.Diagnostics;

using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

using SAPbobsCOM;

namespace CylaLia.SAP
{
  [Wrapper.Wraps(WrapperType = typeof(global::SAPbobsCOM.TransactionCodeParams))]
  internal class TransactionCodeParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TransactionCodeParams
  {
    /// <summary>
    /// The single COM object that every member reads or writes; SetOriginalSapObject replaces it
    /// and DisposeImp sets it to null.
    /// </summary>
    SAPbobsCOM.TransactionCodeParams transactioncodeparams;


    public SAPbobsCOM.TransactionCodeParams OriginalSapObject
    {
      get { return transactioncodeparams; }
      private set { transactioncodeparams = value; }
    }

    public TransactionCodeParamsSap(SAPbobsCOM.TransactionCodeParams __transactioncodeparams)
    {
      transactioncodeparams = __transactioncodeparams;
    }

    /// <summary>
    /// Held only in this wrapper and never sent to the COM object.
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
        token = (value);
      }
    }
    public string Code
    {
      get
      {
        return transactioncodeparams.Code;
      }
      set
      {
        transactioncodeparams.Code = (value);
      }
    }
    public string Description
    {
      get
      {
        return transactioncodeparams.Description;
      }
    }



    public void ToXMLFile(string bstrFileName)
    {
      if (true)
      {

        transactioncodeparams.ToXMLFile(bstrFileName);
        // Execute runs only after the COM call returns; ToXMLString and GetXMLSchema do not call
        // it.
        Execute(OriginalSapObject, "ToXMLFile");

        return;
      }
    }

    public string ToXMLString()
    {
      if (true)
      {

        return transactioncodeparams.ToXMLString();
      }
    }

    public string GetXMLSchema()
    {
      if (true)
      {

        return transactioncodeparams.GetXMLSchema();
      }
    }

    public void FromXMLFile(string bstrFileName)
    {
      if (true)
      {

        transactioncodeparams.FromXMLFile(bstrFileName);
        Execute(OriginalSapObject, "FromXMLFile");

        return;
      }
    }

    public void FromXMLString(string bstrXML)
    {
      if (true)
      {

        transactioncodeparams.FromXMLString(bstrXML);
        Execute(OriginalSapObject, "FromXMLString");

        return;
      }
    }

    public override void DisposeImp()
    {
      if (true)
      {
        // Release comes before clearing the field; afterwards any member that touches the wrapped
        // object throws NullReferenceException.
        Common.Memory.ReleaseCOMObject(OriginalSapObject);
        OriginalSapObject = null;
        return;
      }
    }

    public override object GetOriginalSapObject()
    {
      return transactioncodeparams;
    }

    public override void SetOriginalSapObject(object newObject)
    {
      // The conversion is bound at runtime, so an object that cannot convert to
      // TransactionCodeParams throws RuntimeBinderException here, while null is accepted.
      transactioncodeparams = (dynamic)newObject;
    }
  }
}
