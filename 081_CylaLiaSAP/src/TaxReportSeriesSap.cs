/*
 * Adapts an SAPbobsCOM TaxReportSeries COM object to the CylaLia DI TaxReportSeries interface by
 * forwarding property and XML calls to one wrapped field. Document types are converted in both
 * directions between the two libraries' enums through Wrapper.ConvertEnum. After the file export
 * and the XML imports, Execute is called with the wrapped object and the method name, while
 * ToXMLString and GetXMLSchema return the COM result directly. DisposeImp releases the COM object
 * and clears the field, so later calls would dereference null.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TaxReportSeries))]
    internal class TaxReportSeriesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxReportSeries
    {
        /// <summary>
        /// The single shared state: the property, GetOriginalSapObject and SetOriginalSapObject all
        /// read or replace this same field.
        /// </summary>
        SAPbobsCOM.TaxReportSeries taxreportseries;

        public SAPbobsCOM.TaxReportSeries OriginalSapObject
        {
            get => taxreportseries;
            private set => taxreportseries = value;
        }

        public TaxReportSeriesSap(SAPbobsCOM.TaxReportSeries __taxreportseries)
        {
            taxreportseries = __taxreportseries;
        }

        /// <summary>
        /// Kept only on the bridge; nothing here passes it to the SAP object.
        /// </summary>
        string token;

        public string Token
        {
            get => token;
            set => token = value;
        }

        public CylaLia.BaseLayer.DI.TaxReportFilterDocumentType DocumentType
        {
            get
            {
                // Converted on every read and write, so nothing is cached between calls.
                return (Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.TaxReportFilterDocumentType>(taxreportseries.DocumentType));
            }

            set
            {
                taxreportseries.DocumentType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TaxReportFilterDocumentType>(value);
            }
        }

        public int SeriesCode
        {
            get => taxreportseries.SeriesCode;
            set => taxreportseries.SeriesCode = value;
        }

        public void ToXMLFile(string bstrFileName)
        {
            taxreportseries.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string returnValue = null;
            returnValue = taxreportseries.ToXMLString();
            return returnValue;
        }

        public string GetXMLSchema()
        {
            string returnValue = null;
            returnValue = taxreportseries.GetXMLSchema();
            return returnValue;
        }

        public void FromXMLFile(string bstrFileName)
        {
            taxreportseries.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            taxreportseries.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Released before nulling so the property still holds the reference handed to
            // ReleaseCOMObject.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            Object returnValue = null;
            returnValue = taxreportseries;
            return returnValue;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers type checking, so a wrong object type fails at runtime
            // during assignment.
            taxreportseries = ((dynamic)newObject);
        }

    }
}
