/*
 * Wraps an SAP Business One DI API tax invoice report COM object behind the CylaLia.BaseLayer.DI
 * interface by forwarding nearly every property and method to the held SAP object. Enum values are
 * converted between the two libraries' enum types in both directions. The line collection is
 * wrapped on first use, cached and registered in the base class's disposables list. The XML import
 * and file-export methods call the SAP method first and then pass the object and method name to
 * the base class's Execute.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    /// <summary>
    /// Marks SAPbobsCOM.TaxInvoiceReport as the type this class wraps.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.TaxInvoiceReport))]
    class TaxInvoiceReportSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxInvoiceReport
    {
        private SAPbobsCOM.TaxInvoiceReport taxinvoicereport;
        /// <summary>
        /// Held only in this wrapper and never passed to the SAP object.
        /// </summary>
        private string token;
        /// <summary>
        /// Stays null until TaxInvoiceReportLineCollection is first read.
        /// </summary>
        private CylaLia.BaseLayer.DI.TaxInvoiceReportLineCollection taxinvoicereportlinecollection;
        public new SAPbobsCOM.TaxInvoiceReport OriginalSapObject
        {
            get => this.taxinvoicereport; private set => taxinvoicereport = value;
        }

        /// <summary>
        /// Stores the given COM object as it is, so every forwarding member depends on it not being
        /// null.
        /// </summary>
        public TaxInvoiceReportSap(SAPbobsCOM.TaxInvoiceReport __taxinvoicereport) => this.taxinvoicereport = __taxinvoicereport;

        public string Token {
            get => this.token;
            set => this.token = value;
        }  
        public CylaLia.BaseLayer.DI.TaxInvoiceReportNTSApprovedEnum NTSApproval {
            // Neither enum type crosses the boundary: the getter converts SAP to CylaLia and the
            // setter converts back.
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.TaxInvoiceReportNTSApprovedEnum>((object)this.taxinvoicereport.NTSApproval);
            set => this.taxinvoicereport.NTSApproval = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TaxInvoiceReportNTSApprovedEnum>((object)value);
        }     
        public int ETaxWebSite {
            get => this.taxinvoicereport.ETaxWebSite;
            set => this.taxinvoicereport.ETaxWebSite = value;
        }       
        public string ETaxNo {
            get => this.taxinvoicereport.ETaxNo;
            set => this.taxinvoicereport.ETaxNo = value;
        }      
        public string NTSApprovalNo {
            get => this.taxinvoicereport.NTSApprovalNo;
            set => this.taxinvoicereport.NTSApprovalNo = value;
        }       
        public string OriginalNTSApprovalNo {
            get => this.taxinvoicereport.OriginalNTSApprovalNo;
            set => this.taxinvoicereport.OriginalNTSApprovalNo = value;
        }           
        public string Remarks {
            get => this.taxinvoicereport.Remarks;
            set => this.taxinvoicereport.Remarks = value;
        }
        /// <summary>
        /// This and the following members up to Canceled are read-only pass-throughs.
        /// </summary>
        public string TaxInvoiceReportNumber => this.taxinvoicereport.TaxInvoiceReportNumber;
        public DateTime Date => this.taxinvoicereport.Date;      
        public int BusinessPlace => this.taxinvoicereport.BusinessPlace;       
        public string BPCode => this.taxinvoicereport.BPCode;       
        public string BPName => this.taxinvoicereport.BPName;       
        public double BaseAmount => this.taxinvoicereport.BaseAmount;   
        public double TaxAmount => this.taxinvoicereport.TaxAmount;       
        public string Canceled => this.taxinvoicereport.Canceled;
        public CylaLia.BaseLayer.DI.TaxInvoiceReportLineCollection TaxInvoiceReportLineCollection
        {
            get
            {
                // The wrapper is built once, and every later read returns the same cached
                // instance.
                if (this.taxinvoicereportlinecollection == null)
                {
                    this.taxinvoicereportlinecollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxInvoiceReportLineCollection>(this.taxinvoicereport.TaxInvoiceReportLineCollection, this);
                    // The descriptor keeps a lambda that re-reads the collection from whatever SAP
                    // object the field holds at call time, together with the property name as a
                    // string.
                    this.disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = this.taxinvoicereportlinecollection,
                        GetOriginSAPValueMethod = () => this.taxinvoicereport.TaxInvoiceReportLineCollection,
                        NameProperty = "TaxInvoiceReportLineCollection"
                    });
                }
                return this.taxinvoicereportlinecollection;
            }
        }
        public int ReportType => this.taxinvoicereport.ReportType;
        public void ToXMLFile(string bstrFileName)
        {
            this.taxinvoicereport.ToXMLFile(bstrFileName);
            // Execute runs only after the SAP call returns, so an exception from ToXMLFile skips
            // it.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Unlike the file export and the XML imports, these two calls are not followed by Execute.
        /// </summary>
        public string ToXMLString() => this.taxinvoicereport.ToXMLString();
        public string GetXMLSchema() => this.taxinvoicereport.GetXMLSchema();
        public void FromXMLFile(string bstrFileName)
        {
            this.taxinvoicereport.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            this.taxinvoicereport.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }      
        public override void DisposeImp()
        {
            // Releases the COM object and then clears the field so this wrapper no longer holds
            // the released reference.
            Common.Memory.ReleaseCOMObject((object)this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject() => (object)this.taxinvoicereport;
        /// <summary>
        /// The cast throws InvalidCastException if the new object is not a
        /// SAPbobsCOM.TaxInvoiceReport.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => this.taxinvoicereport = (SAPbobsCOM.TaxInvoiceReport)newObject;
    }
}
