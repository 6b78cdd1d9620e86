/*
 * Wraps an SAPbobsCOM route stage parameters object behind the CylaLia RouteStageParams interface.
 * The constructor stores the COM object through OriginalSapObject, and every member except Token
 * reads or writes that one stored field. Token lives only in this wrapper.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.RouteStageParams))]
    class RouteStageParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.RouteStageParams
    {
        private string qfp;
        private SAPbobsCOM.RouteStageParams routestageparams;

        /// <summary>
        /// Assigning through the private setter means OriginalSapObject and GetOriginalSapObject
        /// both return this same instance.
        /// </summary>
        public RouteStageParamsSap(SAPbobsCOM.RouteStageParams __routestageparams) => OriginalSapObject = __routestageparams;

        public string Token { get => qfp; set => qfp = value; }
        public int InternalNumber { get => routestageparams.InternalNumber; set => routestageparams.InternalNumber = value; }
        /// <summary>
        /// Code, Description and the three dates are read-only here; InternalNumber is the only
        /// COM-backed value writable through this wrapper.
        /// </summary>
        public string Code { get => routestageparams.Code; }

        public string Description { get => routestageparams.Description; }

        public DateTime CreationDate { get => routestageparams.CreationDate; }

        public DateTime GenerationTime { get => routestageparams.GenerationTime; }

        public DateTime DateOfUpdate { get => routestageparams.DateOfUpdate; }

        public SAPbobsCOM.RouteStageParams OriginalSapObject { get => routestageparams; private set => routestageparams = value; }

        public void ToXMLFile(string bstrFileName)
        {
            routestageparams.ToXMLFile(bstrFileName);
            // The COM call runs first, then Execute receives the wrapped object and the method
            // name. The FromXML methods follow the same order, while ToXMLString and GetXMLSchema
            // return directly.
            Execute(OriginalSapObject, "ToXMLFile");
        }


        public string ToXMLString()
        {
            return routestageparams.ToXMLString();
        }



        public string GetXMLSchema()
        {
            return routestageparams.GetXMLSchema();
        }


        public void FromXMLFile(string bstrFileName)
        {
            routestageparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            routestageparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The release must come before nulling, since the reference is read from
            // OriginalSapObject.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return routestageparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time, so an incompatible object fails
            // here, while null is stored as is.
            routestageparams = (dynamic)newObject;

        }
    }
}
