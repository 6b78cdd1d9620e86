/*
 * Wraps a SAPbobsCOM routing date calculation service behind the CylaLia interface of the same
 * name and forwards each call to the held COM object. Arguments go from wrapper types to SAP types
 * by converting enums or unwrapping input objects. Results are wrapped again through
 * Wrapper.GetWrapper, with this instance passed along. Calculate also records its result in the
 * disposables list. DisposeImp releases the COM object and drops the reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    [SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.RoutingDateCalculationService))]
    internal class RoutingDateCalculationServiceSap : BaseCOMBridge, RoutingDateCalculationService
    {
        /// <summary>
        /// The wrapped COM object. The constructor, the private setter and SetOriginalSapObject all
        /// write it, and DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.RoutingDateCalculationService routingdatecalculationservice;

        public SAPbobsCOM.RoutingDateCalculationService OriginalSapObject
        {
            get
            {
                return routingdatecalculationservice;
            }
            private set
            {
                routingdatecalculationservice = value;
            }
        }

        public RoutingDateCalculationServiceSap(SAPbobsCOM.RoutingDateCalculationService __routingdatecalculationservice)
        {
            routingdatecalculationservice = __routingdatecalculationservice;
        }

        private string token;
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        public object GetDataInterface(RoutingDateCalculationServiceDataInterfaces enumMSDI)
        {
            // The wrapper enum is mapped to the SAPbobsCOM enum, because the COM call accepts only
            // the SAP type.
            SAPbobsCOM.RoutingDateCalculationServiceDataInterfaces _enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RoutingDateCalculationServiceDataInterfaces>(enumMSDI);

            return Wrapper.Wrapper.GetWrapper(routingdatecalculationservice.GetDataInterface(_enummsdi), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(routingdatecalculationservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(routingdatecalculationservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public RoutingDateCalculationOutput Calculate(RoutingDateCalculationInput pIRoutingDateCalculationInput)
        {
            // The argument must be a RoutingDateCalculationInputSap. With any other type, or null,
            // the as-cast yields null and reading OriginalSapObject throws a
            // NullReferenceException.
            SAPbobsCOM.RoutingDateCalculationInput _piroutingdatecalculationinput = (pIRoutingDateCalculationInput as RoutingDateCalculationInputSap).OriginalSapObject;

            object value = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.RoutingDateCalculationOutput>(routingdatecalculationservice.Calculate(_piroutingdatecalculationinput), this);
            // The descriptor stores the wrapped result with a delegate that reruns the same COM
            // Calculate on the same input, tagged "Calculate".
            disposables.Add(new DisposeDecriptor { BaseObject = value, GetOriginSAPValueMethod = () => { return routingdatecalculationservice.Calculate(_piroutingdatecalculationinput); }, NameMethod = "Calculate" });
            Execute(OriginalSapObject, "Calculate");
            return (RoutingDateCalculationOutput)value;
        }


        public override void DisposeImp()
        {

            // The COM object is released first, and the property is then set to null so this
            // wrapper keeps no reference to it.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return routingdatecalculationservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws an InvalidCastException if the object is not a
            // RoutingDateCalculationService.
            routingdatecalculationservice = (SAPbobsCOM.RoutingDateCalculationService)newObject;
        }

    }
}
