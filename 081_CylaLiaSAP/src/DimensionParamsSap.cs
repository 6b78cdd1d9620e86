/*
 * Wraps an SAPbobsCOM.DimensionParams COM object behind the CylaLia DimensionParams interface,
 * passing each property and XML call straight to the held object. After writing the XML file and
 * after loading XML, it also calls Execute with the COM object and the operation's name. The
 * object comes from the constructor or SetOriginalSapObject and is released in DisposeImp.
 */
namespace CylaLia.SAP
{
    using System;
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;

    [Wraps(WrapperType = typeof(SAPbobsCOM.DimensionParams))]
    internal class DimensionParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DimensionParams
    {
        private SAPbobsCOM.DimensionParams dimensionparams;
        /// <summary>
        /// Only stored and returned here; no other member of this class reads it.
        /// </summary>
        private string token;

        public SAPbobsCOM.DimensionParams OriginalSapObject
        {
            get
            {
                return this.dimensionparams;
            }

            private set
            {
                this.dimensionparams = value;
            }
        }

        public DimensionParamsSap(SAPbobsCOM.DimensionParams __dimensionparams)
        {
            this.dimensionparams = __dimensionparams;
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

        public int DimensionCode
        {
            get
            {
                return this.dimensionparams.DimensionCode;
            }

            set
            {
                this.dimensionparams.DimensionCode = value;
            }
        }

        /// <summary>
        /// Read-only: only the getter is passed through to the COM object.
        /// </summary>
        public string DimensionName { get { return this.dimensionparams.DimensionName; } }

        public void ToXMLFile(string bstrFileName)
        {
            this.dimensionparams.ToXMLFile(bstrFileName);
            // Execute runs after the COM call returns, so it gets the object as it is after the
            // write, together with the operation's name.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return this.dimensionparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.dimensionparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.dimensionparams.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.dimensionparams.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The COM reference is released first, then the field is cleared, so the wrapper no
            // longer holds the released object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.dimensionparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so an object of the wrong type
            // fails here rather than at compile time.
            this.dimensionparams = (dynamic)newObject;
        }
    }
}
