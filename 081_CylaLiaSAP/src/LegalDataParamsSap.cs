/*
 * Wraps a SAP Business One LegalDataParams COM object behind the
 * CylaLia.BaseLayer.DI.LegalDataParams interface, forwarding properties and XML calls to the
 * single wrapped reference. After the file export and the two imports, the base class's Execute is
 * called with the wrapped object and the calling method's name. DisposeImp releases the COM object
 * and clears the reference.
 */
using System.Reflection;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.LegalDataParams))]
    internal class LegalDataParamsSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.LegalDataParams
    {
        /// <summary>
        /// Every forwarding member reads this one field; the constructor, the private setter and
        /// SetOriginalSapObject are what assign it.
        /// </summary>
        private SAPbobsCOM.LegalDataParams legaldataparams;

        public SAPbobsCOM.LegalDataParams OriginalSapObject
        {
            get { return (SAPbobsCOM.LegalDataParams)legaldataparams; }
            private set { legaldataparams = value; }
        }

        public LegalDataParamsSap(SAPbobsCOM.LegalDataParams __legaldataparams)
        {
            OriginalSapObject = __legaldataparams;
        }

        /// <summary>
        /// Token is kept on the wrapper itself and is not passed to the COM object.
        /// </summary>
        public string Token { get;  set; }

        public int DocEntry
        {
            get { return legaldataparams.DocEntry; }
            set { legaldataparams.DocEntry = value; }
        }

        public string SourceObjectType => legaldataparams.SourceObjectType;

        public int SourceObjectEntry => legaldataparams.SourceObjectEntry;

        public void ToXMLFile(string bstrFileName)
        {
            legaldataparams.ToXMLFile(bstrFileName);
            // GetCurrentMethod().Name yields "ToXMLFile" here, so Execute is told which call has
            // just run.
            Execute(OriginalSapObject, MethodBase.GetCurrentMethod().Name);
        }

        public string ToXMLString()
        { return legaldataparams.ToXMLString(); }

        public string GetXMLSchema()
        { return legaldataparams.GetXMLSchema(); }

        public void FromXMLFile(string bstrFileName)
        {
            legaldataparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, MethodBase.GetCurrentMethod().Name);
        }

        public void FromXMLString(string bstrXML)
        {
            legaldataparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, MethodBase.GetCurrentMethod().Name);
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Once the field is cleared, any forwarding member throws NullReferenceException.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return legaldataparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A non-null object of another type throws InvalidCastException.
            legaldataparams = (SAPbobsCOM.LegalDataParams)newObject;
        }
    }
}
