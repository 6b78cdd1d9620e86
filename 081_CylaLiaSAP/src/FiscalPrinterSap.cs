/*
 * Wraps a SAPbobsCOM fiscal printer COM object so callers use the FiscalPrinter interface while
 * reads and writes pass straight through to the COM object. The nested parameters object is
 * wrapped lazily and registered in the inherited disposables list. The XML import and export calls
 * run on the COM object and then pass through Execute. DisposeImp releases the COM object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.FiscalPrinter))]
    internal class FiscalPrinterSap : BaseCOMBridge, FiscalPrinter, IBaseSap
    {

        /// <summary>
        /// Every property below except Token reads and writes through this field, so each of them
        /// throws once DisposeImp has set it to null.
        /// </summary>
        private SAPbobsCOM.FiscalPrinter fiscalprinter;

        public SAPbobsCOM.FiscalPrinter OriginalSapObject { get => fiscalprinter; private set => fiscalprinter = value; }

        public FiscalPrinterSap(SAPbobsCOM.FiscalPrinter __fiscalprinter)
        {
            fiscalprinter = __fiscalprinter;
        }
        private string token;
        /// <summary>
        /// Token is held only on the wrapper and never reaches the COM object.
        /// </summary>
        public string Token { get => token; set => token = value; }
        public string EquipmentNo { get => fiscalprinter.EquipmentNo; set => fiscalprinter.EquipmentNo = value; }
        public string Model { get => fiscalprinter.Model; set => fiscalprinter.Model = value; }
        public string ManufacturerSerialN { get => fiscalprinter.ManufacturerSerialN; set => fiscalprinter.ManufacturerSerialN = value; }
        public int RegisterNo { get => fiscalprinter.RegisterNo; set => fiscalprinter.RegisterNo = value; }
        public string FiscalDocumentModel { get => fiscalprinter.FiscalDocumentModel; set => fiscalprinter.FiscalDocumentModel = value; }
        private FiscalPrintersParams fiscalprintersparams;

        public FiscalPrintersParams FiscalPrintersParams
        {
            get
            {

                // The wrapper is built on first read and cached, so later reads return the same
                // instance.
                if (fiscalprintersparams == null)
                {
                    fiscalprintersparams = (dynamic)Wrapper.Wrapper.GetWrapper<SAPbobsCOM.FiscalPrintersParams>(fiscalprinter.FiscalPrintersParams, this);
                    // The delegate reads fiscalprinter again each time it runs, so after
                    // SetOriginalSapObject it returns the new object's parameters.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = fiscalprintersparams,
                        GetOriginSAPValueMethod = () => { return fiscalprinter.FiscalPrintersParams; },
                        NameProperty = nameof(FiscalPrintersParams)
                    });
                }
                return fiscalprintersparams;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {

            fiscalprinter.ToXMLFile(bstrFileName);
            // Execute runs only if the COM call returns without throwing.
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {

            // Unlike the file and string loaders, the read-only XML calls skip Execute.
            return fiscalprinter.ToXMLString();
        }

        public string GetXMLSchema()
        {

            return fiscalprinter.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            fiscalprinter.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(FromXMLFile));
        }

        public void FromXMLString(string bstrXML)
        {
            fiscalprinter.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(FromXMLString));
        }
        public override void DisposeImp()
        {

            // The COM object is released before the reference is cleared.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;


        }

        public override object GetOriginalSapObject()
        {

            return fiscalprinter;
        }

        public override void SetOriginalSapObject(object newObject)
        {

            // The dynamic conversion is checked only at run time, and the cached parameters
            // wrapper is not reset.
            this.fiscalprinter = (dynamic)newObject;
        }
    }
}
