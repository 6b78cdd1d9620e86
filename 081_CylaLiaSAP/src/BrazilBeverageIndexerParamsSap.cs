/*
 * Wraps an SAPbobsCOM BrazilBeverageIndexerParams COM object behind the program's own
 * BrazilBeverageIndexerParams interface. The three beverage code properties and the XML methods
 * forward directly to the wrapped object. After the XML file load, XML string load and file save
 * calls, the inherited Execute is given the wrapped object and the method name. Token lives only
 * on the wrapper, and DisposeImp releases the COM object.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;

    using PostSharp.Patterns.Diagnostics;

    /// <summary>
    /// Names the SAP COM type that this class wraps.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.BrazilBeverageIndexerParams))]
 
 
    internal class BrazilBeverageIndexerParamsSap : BaseCOMBridge, BrazilBeverageIndexerParams
    {
        /// <summary>
        /// Every property and XML call goes through this reference. It is set by the constructor or
        /// SetOriginalSapObject and cleared by DisposeImp.
        /// </summary>
        private SAPbobsCOM.BrazilBeverageIndexerParams brazilbeverageindexerparams;
        /// <summary>
        /// Kept on the wrapper only and never passed to the COM object.
        /// </summary>
        private string token;

        public SAPbobsCOM.BrazilBeverageIndexerParams OriginalSapObject
        {
            get
            {
                return this.brazilbeverageindexerparams;
            }
            private set
            {
                this.brazilbeverageindexerparams = value;
            }
        }

        /// <summary>
        /// The argument is stored without a null check, so a null here surfaces later as a
        /// NullReferenceException on first member access.
        /// </summary>
        public BrazilBeverageIndexerParamsSap(SAPbobsCOM.BrazilBeverageIndexerParams __brazilbeverageindexerparams)
        {
            this.brazilbeverageindexerparams = __brazilbeverageindexerparams;
        }

        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        public string BeverageGroupCode
        {
            get
            {
                return this.brazilbeverageindexerparams.BeverageGroupCode;
            }
            set
            {
                this.brazilbeverageindexerparams.BeverageGroupCode = value;
            }
        }

        public string BeverageTableCode
        {
            get
            {
                return this.brazilbeverageindexerparams.BeverageTableCode;
            }
            set
            {
                this.brazilbeverageindexerparams.BeverageTableCode = value;
            }
        }

        public int BeverageCommercialBrandCode
        {
            get
            {
                return this.brazilbeverageindexerparams.BeverageCommercialBrandCode;
            }
            set
            {
                this.brazilbeverageindexerparams.BeverageCommercialBrandCode = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.brazilbeverageindexerparams.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns. ToXMLString and GetXMLSchema skip this
            // step.
            this.Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return this.brazilbeverageindexerparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.brazilbeverageindexerparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.brazilbeverageindexerparams.FromXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.brazilbeverageindexerparams.FromXMLString(bstrXML);
            this.Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// After release the reference is null, so any later property or XML call throws
        /// NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return brazilbeverageindexerparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Casting through dynamic defers the conversion to the interface type to run time, so
            // a wrong object fails here instead of at compile time.
            this.brazilbeverageindexerparams = (dynamic)newObject;
        }

    }
}
