/*
 * Adapts an SAP Business One DI API deduction tax subgroup params object to the CylaLia
 * DeductionTaxSubGroupParams interface by forwarding each property and XML call to the wrapped COM
 * object. After the XML file and load operations, it hands that object and the operation name to
 * the inherited Execute. Disposal releases the COM object and clears the reference.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DeductionTaxSubGroupParams))]
    internal class DeductionTaxSubGroupParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DeductionTaxSubGroupParams
    {
        #region Private Fields
        /// <summary>
        /// Backing field for OriginalSapObject; every forwarded member reads through it, and it is
        /// null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.DeductionTaxSubGroupParams deductiontaxsubgroupparams;
        #endregion
        #region Constructors
        public DeductionTaxSubGroupParamsSap(SAPbobsCOM.DeductionTaxSubGroupParams __deductiontaxsubgroupparams)
        {
            deductiontaxsubgroupparams = __deductiontaxsubgroupparams;
        }
        #endregion

        #region Public Property

        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;
        public string Token
        {
            get => token;
            set => token = value;
        }

        public SAPbobsCOM.DeductionTaxSubGroupParams OriginalSapObject { get => deductiontaxsubgroupparams; private set => deductiontaxsubgroupparams = value; }

        public string GroupCode
        {
            get => deductiontaxsubgroupparams.GroupCode;
            set => deductiontaxsubgroupparams.GroupCode = value;
        }

        /// <summary>
        /// There is no setter, so the name can only be read from the COM object.
        /// </summary>
        public string GroupName
        {
            get
            {
                return deductiontaxsubgroupparams.GroupName;
            }
        }

        #endregion

        #region Public Functions
        public void ToXMLFile(string bstrFileName)
        {
            deductiontaxsubgroupparams.ToXMLFile(bstrFileName);
            // Runs after the COM call returns; ToXMLString and GetXMLSchema skip this step.
            this.Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {

            return deductiontaxsubgroupparams.ToXMLString();
        }
        public string GetXMLSchema()
        {

            return deductiontaxsubgroupparams.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            deductiontaxsubgroupparams.FromXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            deductiontaxsubgroupparams.FromXMLString(bstrXML);
            this.Execute(OriginalSapObject, "FromXMLString");
        }
        #endregion

        #region IBaseSap Implemenation

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field makes GetOriginalSapObject return null after disposal.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {

            return deductiontaxsubgroupparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {

            // The dynamic conversion is checked at runtime, so an object that is not the COM
            // interface type throws a RuntimeBinderException.
            deductiontaxsubgroupparams = (dynamic)newObject;
        }

        #endregion

    }
}
