/*
 * Wraps one SAP Business One DI API DeterminationCriteriaParams COM object and forwards the DmcId
 * property and the XML import and export calls to it. After each file call and after
 * FromXMLString, the wrapper passes the same COM object and the operation name to the inherited
 * Execute. DisposeImp releases the COM object and clears the reference.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using System;

    [Wraps(WrapperType = typeof(SAPbobsCOM.DeterminationCriteriaParams))]
    internal class DeterminationCriteriaParamsSap : BaseCOMBridge, DeterminationCriteriaParams
    {
        private SAPbobsCOM.DeterminationCriteriaParams determinationcriteriaparams;
        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;

        public SAPbobsCOM.DeterminationCriteriaParams OriginalSapObject
        {
            get => this.determinationcriteriaparams;
            private set => this.determinationcriteriaparams = value;
        }

        public DeterminationCriteriaParamsSap(SAPbobsCOM.DeterminationCriteriaParams __determinationcriteriaparams)
        {
            this.determinationcriteriaparams = __determinationcriteriaparams;
        }

        public string Token
        {
            get => token;
            set => token = value;
        }

        public int DmcId
        {
            get => this.determinationcriteriaparams.DmcId;
            set => this.determinationcriteriaparams.DmcId = value;
        }

        public void ToXMLFile(string bstrFileName)
        {
            // The COM call runs first, so Execute is reached only if writing the file does not
            // throw.
            this.determinationcriteriaparams.ToXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString() => this.determinationcriteriaparams.ToXMLString();

        public string GetXMLSchema() => this.determinationcriteriaparams.GetXMLSchema();

        public void FromXMLFile(string bstrFileName)
        {
            this.determinationcriteriaparams.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.determinationcriteriaparams.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // After this, the field is null, so any later member call that uses it throws
            // NullReferenceException.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => (object)this.determinationcriteriaparams;

        /// <summary>
        /// A null argument is accepted, but an object of another type throws InvalidCastException.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => this.determinationcriteriaparams = (SAPbobsCOM.DeterminationCriteriaParams)newObject;
    }
}
