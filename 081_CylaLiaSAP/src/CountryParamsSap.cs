/*
 * Adapts an SAP Business One DI API CountryParams COM object to the layer's own CountryParams
 * interface, holding it in one field reached through OriginalSapObject. Code, Name and the XML
 * methods forward to that object. Token lives only on this wrapper. After DisposeImp clears the
 * reference, members that dereference it fail unless SetOriginalSapObject supplies a new object.
 */
namespace CylaLia.SAP
{
    using global::CylaLia.SAP.BaseCom;
    using global::CylaLia.SAP.Wrapper;

    [Wraps(WrapperType = typeof(SAPbobsCOM.CountryParams))]
    internal class CountryParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CountryParams
    {
        private SAPbobsCOM.CountryParams countryparams;

        public SAPbobsCOM.CountryParams OriginalSapObject
        {
            get
            {
                return this.countryparams;
            }

            private set
            {
                this.countryparams = value;
            }
        }

        private string token;

        public CountryParamsSap(SAPbobsCOM.CountryParams __countryparams)
        {
            this.OriginalSapObject = __countryparams;
        }

        /// <summary>
        /// Token is never passed to the SAP object, so it survives only as long as this wrapper
        /// does.
        /// </summary>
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

        public string Code
        {
            get
            {
                return this.OriginalSapObject.Code;
            }

            set
            {
                this.OriginalSapObject.Code = value;
            }
        }

        /// <summary>
        /// No setter here, so Name is read-only through this wrapper even though Code can be
        /// written.
        /// </summary>
        public string Name
        {
            get
            {
                return this.OriginalSapObject.Name;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.OriginalSapObject.ToXMLFile(bstrFileName);
            // Execute runs only after the SAP call returns; the string-returning ToXMLString and
            // GetXMLSchema skip it.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return this.OriginalSapObject.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.OriginalSapObject.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.OriginalSapObject.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.OriginalSapObject.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Cleared after release, so GetOriginalSapObject returns null from here on.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The conversion is bound at run time, so a wrong type fails here when called rather
            // than at compile time.
            this.OriginalSapObject = (dynamic)newObject;
        }
    }
}
