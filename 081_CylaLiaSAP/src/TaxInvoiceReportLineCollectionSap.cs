/*
 * Wraps an SAP DI API tax invoice report line collection behind the CylaLia DI interface,
 * forwarding each member to the held COM object. Item and Add wrap the returned SAP line, record
 * it in the base class's disposables with a callback that repeats the same SAP call, then pass the
 * collection and the member name to Execute. After DisposeImp clears the field, any member that
 * uses it throws NullReferenceException.
 */
using System;
using SAPbobsCOM;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TaxInvoiceReportLineCollection))]
    internal class TaxInvoiceReportLineCollectionSap: BaseCOMBridge, CylaLia.BaseLayer.DI.TaxInvoiceReportLineCollection
{
        /// <summary>
        /// The wrapped COM collection. SetOriginalSapObject replaces it and DisposeImp clears it.
        /// </summary>
        private SAPbobsCOM.TaxInvoiceReportLineCollection taxinvoicereportlinecollection;
        public SAPbobsCOM.TaxInvoiceReportLineCollection OriginalSapObject
        {
            get { return taxinvoicereportlinecollection; } 
            private set { taxinvoicereportlinecollection = value; }
        }
        public TaxInvoiceReportLineCollectionSap(SAPbobsCOM.TaxInvoiceReportLineCollection __taxinvoicereportlinecollection)
        {
            taxinvoicereportlinecollection = __taxinvoicereportlinecollection;
        }
        	/// <summary>
        	/// Backing field for Token. Nothing else in this class reads it.
        	/// </summary>
        	private string row;
	public string Token
	{
		get { return row; }
		set { row = value; }
	}
	public int Count
	{
		get { return taxinvoicereportlinecollection.Count; }
	}
	/// <summary>
	/// vtIndex is passed to SAP unchanged, so SAP decides which index types and ranges it accepts.
	/// </summary>
	public CylaLia.BaseLayer.DI.TaxInvoiceReportLine Item(object vtIndex)
	{
	        var returnValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxInvoiceReportLine>(taxinvoicereportlinecollection.Item(vtIndex) , this);
		        // The callback captures vtIndex, so calling it again fetches the line at that same
		        // index.
		        disposables.Add(new DisposeDecriptor{BaseObject = returnValue , GetOriginSAPValueMethod = () => taxinvoicereportlinecollection.Item(vtIndex) , NameMethod = "Item" });
		Execute(OriginalSapObject, "Item");
		        return returnValue;
		}
	public CylaLia.BaseLayer.DI.TaxInvoiceReportLine Add()
	{
	        var returnValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxInvoiceReportLine>(taxinvoicereportlinecollection.Add() , this);
		        disposables.Add(new DisposeDecriptor{BaseObject = returnValue , GetOriginSAPValueMethod = () => taxinvoicereportlinecollection.Add() , NameMethod = "Add" });
		Execute(OriginalSapObject, "Add");
		        return returnValue;
		}
	public void ToXMLFile(string bstrFileName)
	{
			taxinvoicereportlinecollection.ToXMLFile(bstrFileName);
		Execute(OriginalSapObject, "ToXMLFile" );
	}
	public string ToXMLString()
	{
	        var returnValue = taxinvoicereportlinecollection.ToXMLString();
		        return returnValue;
		}
	public string GetXMLSchema()
	{
	        var returnValue = taxinvoicereportlinecollection.GetXMLSchema();
		        return returnValue;
		}
        /// <summary>
        /// The reference is released before the field is cleared, so ReleaseCOMObject still gets
        /// the live object.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            taxinvoicereportlinecollection = null;

        }

        public override object GetOriginalSapObject()
        {
            return taxinvoicereportlinecollection;
        }

        /// <summary>
        /// The dynamic value is converted when it is assigned at run time, so an incompatible
        /// object fails here.
        /// </summary>
        public override void SetOriginalSapObject(dynamic newObject)
        {
            taxinvoicereportlinecollection = newObject;
        }


	/// <summary>
	/// foreach cannot be used on this collection. Loop with Count and Item instead.
	/// </summary>
	public System.Collections.IEnumerator GetEnumerator()
	{
		throw new System.NotSupportedException();
	}
    }
}
