/*
 * Wraps an SAPbobsCOM RoutingDateCalculationOutput COM object behind the BaseLayer.DI interface,
 * passing property reads and XML calls straight through to it. The file-writing and XML-loading
 * calls also report their method name to the inherited Execute after the wrapped call has run.
 * DisposeImp releases the COM object, so the wrapper's members must not be used after it.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    /// <exclude/>
    [Wraps(WrapperType = typeof(RoutingDateCalculationOutput))]
    internal class RoutingDateCalculationOutputSap : BaseCOMBridge,
        BaseLayer.DI.RoutingDateCalculationOutput
    {
        /// <summary>
        /// The single backing reference read by every member; the OriginalSapObject setter and
        /// SetOriginalSapObject both write it.
        /// </summary>
        private RoutingDateCalculationOutput routingdatecalculationoutput;
        public RoutingDateCalculationOutput OriginalSapObject
        {
            get { return routingdatecalculationoutput; }
            private set { routingdatecalculationoutput = value; }
        }
        public RoutingDateCalculationOutputSap(RoutingDateCalculationOutput __routingdatecalculationoutput)
        {
            OriginalSapObject = __routingdatecalculationoutput;
        }
        /// <summary>
        /// Held only in this wrapper and never passed to the wrapped COM object.
        /// </summary>
        private string token;

        /// <exclude/>
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        /// <exclude/>
        public System.DateTime ResultDate
        {
            get { return routingdatecalculationoutput.ResultDate; }
        }

        /// <exclude/>
        public double Proportion
        {
            get { return routingdatecalculationoutput.Proportion; }
        }

        /// <exclude/>
        public void ToXMLFile(string bstrFileName)
        {
            routingdatecalculationoutput.ToXMLFile(bstrFileName);
            // Runs after the wrapped call, so Execute sees the object once the file has been
            // written.
            Execute((SAPbobsCOM.RoutingDateCalculationOutput)this.OriginalSapObject, "ToXMLFile");
        }
        /// <exclude/>
        public string ToXMLString()
        {
            return routingdatecalculationoutput.ToXMLString();
        }
        /// <exclude/>
        public string GetXMLSchema()
        {
            return routingdatecalculationoutput.GetXMLSchema();
        }

        /// <exclude/>
        public void FromXMLFile(string bstrFileName)
        {
            routingdatecalculationoutput.FromXMLFile(bstrFileName);
            Execute((SAPbobsCOM.RoutingDateCalculationOutput)this.OriginalSapObject, "FromXMLFile");
        }
        /// <exclude/>
        public void FromXMLString(string bstrXML)
        {
            routingdatecalculationoutput.FromXMLString(bstrXML);
            Execute((SAPbobsCOM.RoutingDateCalculationOutput)this.OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// Nulling the reference after release makes any later member access throw
        /// NullReferenceException instead of touching a released COM object.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return routingdatecalculationoutput;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object of another type throws here
            // rather than at compile time.
            this.routingdatecalculationoutput = (dynamic)newObject;
        }
    }
}
