/*
 * Wraps an SAPbobsCOM ValidValue, reading Value and Description straight from the wrapped COM
 * object and keeping a Token string only in this wrapper. Disposal releases the COM object and
 * clears the reference. The base bridge can read or replace the wrapped object through the untyped
 * get and set overrides.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
  using System;

  using PostSharp.Patterns.Diagnostics;

  using SAPbobsCOM;

  [Wraps(WrapperType = typeof(ValidValue))]
  [Log]
  internal class ValidValueSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ValidValue, IDisposable
  {
    private ValidValue validvalue;
    private string smo;

    public ValidValue OriginalSapObject
    {
      get { return this.validvalue; }
      private set { this.validvalue = value; }
    }

    public ValidValueSap( ValidValue __validvalue )
    {
      this.validvalue = __validvalue;
    }

    /// <summary>
    /// Token never reaches the COM object; it only lives in this wrapper.
    /// </summary>
    public String Token
    {
      get
      {
        return this.smo;
      }
      set
      {
        this.smo = value;
      }
    }

    public string Value
    {
      get { return validvalue.Value; }
    }

    public string Description
    {
      get { return validvalue.Description; }
    }

    /// <summary>
    /// The COM object is released first, then the field is nulled.
    /// </summary>
    public override void DisposeImp()
    {
      Memory.ReleaseCOMObject( OriginalSapObject );
      this.OriginalSapObject = null;
    }

    public override object GetOriginalSapObject()
    {
      return this.validvalue;
    }

    /// <summary>
    /// A null argument is stored as is, but a non-null object that is not a ValidValue throws
    /// InvalidCastException.
    /// </summary>
    public override void SetOriginalSapObject( object newObject )
    {
      this.validvalue = (ValidValue)newObject;
    }
  }
}
