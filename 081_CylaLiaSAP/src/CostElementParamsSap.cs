/*
 * Wraps a SAPbobsCOM CostElementParams COM object behind the CostElementParams interface and
 * forwards each member to that held object. The void XML import and export methods call the COM
 * method first, then pass the wrapped object and the method name to the base class's Execute. The
 * string-returning XML methods simply return the COM result. DisposeImp releases the COM object
 * and nulls the field, so later member calls fail.
 */
using System.Diagnostics.CodeAnalysis;

using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP;

[CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CostElementParams))]
internal class CostElementParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CostElementParams
{
    #region Property Implementation from CostElementParamsSap
    public SAPbobsCOM.CostElementParams OriginalSapObject
    {
        get { return this.costelementparams; }
        private set { this.costelementparams = value; }
    }
    #endregion

    #region Fields
    SAPbobsCOM.CostElementParams costelementparams ;
    /// <summary>
    /// Token lives only in this wrapper; it is never written to the COM object.
    /// </summary>
    private string token;
    public CostElementParamsSap(SAPbobsCOM.CostElementParams __costelementparams)
    {
        costelementparams = __costelementparams;
    }

    #endregion

    #region Method Implememtation from CostElementParamsSap
    public string Token
    {
        get { return token;  }
        set { token = value; }
    }

    public string Code
    {
        get { return this.costelementparams.Code; }
        set { this.costelementparams.Code = value;}
    }
    /// <summary>
    /// This wrapper exposes no setter, so Description is read-only through it.
    /// </summary>
    public string Description
    {
        get { return this.costelementparams.Description; }
    }
    public void ToXMLFile(string bstrFileName)
    {
        this.costelementparams.ToXMLFile(bstrFileName);
        // Execute runs only after the COM call has returned without throwing.
        Execute(OriginalSapObject, "ToXMLFile");
    }
    public string ToXMLString()
    {
        string __retvalue ;
        __retvalue = this.costelementparams.ToXMLString();

        return __retvalue;
    }
    public string GetXMLSchema()
    {
        string __retvalue ;
        __retvalue = this.costelementparams.GetXMLSchema();

        return __retvalue;
    }
    public void FromXMLFile( string bstrFileName)
    {
        this.costelementparams.FromXMLFile(bstrFileName);
        Execute(OriginalSapObject, "FromXMLFile");
    }
    public void FromXMLString( string bstrXML)
    {
        this.costelementparams.FromXMLString(bstrXML);
        Execute(OriginalSapObject, "FromXMLString");
    }
    #endregion
    #region External property Implementation from BaseCOMBridge
    public override void DisposeImp()
    {
        CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
        // With the field null, any later member access throws NullReferenceException.
        this.OriginalSapObject = null;
    }
    #endregion

    public override object GetOriginalSapObject()
    {
        object __retvalue ;
        __retvalue = this.costelementparams;

        return __retvalue;
    }
    public override void SetOriginalSapObject(object newObject)
    {
        // A non-CostElementParams argument throws InvalidCastException, while null is stored as
        // is.
        this.costelementparams = (SAPbobsCOM.CostElementParams)newObject;
    }
}
