/*
 * Wraps an SAP SingleUserConnection COM object and forwards its Code, Action and XML methods to
 * it. The file and string loaders and ToXMLFile then pass the wrapped object and the method name
 * to the base bridge's Execute. Token lives only in this wrapper. DisposeImp releases the COM
 * object, so it must be the last call.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.SingleUserConnection))]
    class SingleUserConnectionSap : BaseCOMBridge, SingleUserConnection
    {
        private SAPbobsCOM.SingleUserConnection singleuserconnection;
        /// <summary>
        /// Shares storage with the field, so GetOriginalSapObject and SetOriginalSapObject read and
        /// replace this same reference.
        /// </summary>
        public SAPbobsCOM.SingleUserConnection OriginalSapObject { get { return singleuserconnection; } private set { singleuserconnection = value; } }

        public SingleUserConnectionSap(SAPbobsCOM.SingleUserConnection __singleuserconnection)
        {
            singleuserconnection = __singleuserconnection;
        }
        private string qts;

        public string Token { get { return qts; } set { qts = value; } }

        public int Code { get { return singleuserconnection.Code; } }

        /// <summary>
        /// Converts between the wrapper enum and the SAP enum in both directions through
        /// Wrapper.ConvertEnum.
        /// </summary>
        public SingleUserConnectionActionEnum Action { get => Wrapper.Wrapper.ConvertEnum<SingleUserConnectionActionEnum>(singleuserconnection.Action); set => singleuserconnection.Action = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.SingleUserConnectionActionEnum>(value); }

        public void ToXMLFile(string bstrFileName)
        {
            singleuserconnection.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call has returned without throwing.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return singleuserconnection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return singleuserconnection.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            singleuserconnection.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            singleuserconnection.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Once this is null, any later member call throws NullReferenceException.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return singleuserconnection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers type checking to runtime, so an object of the wrong type
            // fails here on assignment.
            singleuserconnection = (dynamic)newObject;
        }
    }
}
