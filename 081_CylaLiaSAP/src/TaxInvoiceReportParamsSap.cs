/*
 * Wraps an SAPbobsCOM TaxInvoiceReportParams COM object behind the DI.TaxInvoiceReportParams
 * interface, passing the report number and the XML import and export calls straight to the wrapped
 * object. Token is held only in this wrapper and never reaches the COM object. ToXMLFile,
 * FromXMLFile and FromXMLString each call the base Execute with the wrapped object and the method
 * name, while ToXMLString and GetXMLSchema only return the COM result.
 */
using System;

using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

using PostSharp.Patterns.Diagnostics;

using SAPbobsCOM;

using DI = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP;

[Wraps(WrapperType = typeof(SAPbobsCOM.TaxInvoiceReportParams))]
[Log]
internal class TaxInvoiceReportParamsSap : BaseCOMBridge, DI.TaxInvoiceReportParams
{
    private SAPbobsCOM.TaxInvoiceReportParams taxinvoicereportparams;
    private string rpf;
    public SAPbobsCOM.TaxInvoiceReportParams OriginalSapObject
    {
        get
        {
            return this.taxinvoicereportparams;
        }

        private set
        {
            this.taxinvoicereportparams = value;
        }
    }

    public TaxInvoiceReportParamsSap(SAPbobsCOM.TaxInvoiceReportParams __taxinvoicereportparams)
    {
        this.taxinvoicereportparams = __taxinvoicereportparams;
    }

    public string Token
    {
        get
        {
            return this.rpf;
        }

        set
        {
            this.rpf = value;
        }
    }

    public string TaxInvoiceReportNumber
    {
        get
        {
            return this.taxinvoicereportparams.TaxInvoiceReportNumber;
        }

        set
        {
            this.taxinvoicereportparams.TaxInvoiceReportNumber = value;
        }
    }

    public void ToXMLFile(string bstrFileName)
    {
        this.taxinvoicereportparams.ToXMLFile(bstrFileName);
        // Runs after the COM call returns, so Execute gets the object as that call left it.
        this.Execute(this.OriginalSapObject, "ToXMLFile");
    }

    public string ToXMLString()
    {
        var originalSapObject = this.taxinvoicereportparams.ToXMLString();
        return originalSapObject;
    }

    public string GetXMLSchema()
    {
        var originalSapObject = this.taxinvoicereportparams.GetXMLSchema();
        return originalSapObject;
    }

    public void FromXMLFile(string bstrFileName)
    {
        this.taxinvoicereportparams.FromXMLFile(bstrFileName);
        this.Execute(this.OriginalSapObject, "FromXMLFile");
    }

    public void FromXMLString(string bstrXML)
    {
        this.taxinvoicereportparams.FromXMLString(bstrXML);
        this.Execute(this.OriginalSapObject, "FromXMLString");
    }

    public override void DisposeImp()
    {
        Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
        // Clearing the reference after release means any later member call meets a null field
        // rather than a released COM object.
        this.OriginalSapObject = null;
    }

    public override object GetOriginalSapObject() => this.taxinvoicereportparams;

    /// <summary>
    /// The dynamic cast defers the type check to runtime, so an incompatible object fails here when
    /// assigned, not at compile time.
    /// </summary>
    public override void SetOriginalSapObject(object newObject) => this.taxinvoicereportparams = (dynamic)newObject;
}
