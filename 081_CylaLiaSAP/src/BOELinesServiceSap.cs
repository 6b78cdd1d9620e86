/*
 * Adapts an SAP COM BOELinesService to the BOELinesService interface by forwarding each call to
 * the wrapped COM object and wrapping any returned COM object through Wrapper.GetWrapper with this
 * instance as parent. GetBOELine also registers its result in the inherited disposables list, and
 * DisposeImp releases the COM object and nulls the reference.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BOELinesService))]
    class BOELinesServiceSap : BaseCOMBridge, BOELinesService
    {
        SAPbobsCOM.BOELinesService boelinesservice;
        public SAPbobsCOM.BOELinesService OriginalSapObject
        {
            [Log(AttributeExclude = true)]
            get
            {
                return boelinesservice;
            }
            private set
            {
                boelinesservice = value;
            }
        }
        public BOELinesServiceSap(SAPbobsCOM.BOELinesService __boelinesservice)
        {
            boelinesservice = __boelinesservice;
        }
        string token;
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

        public object GetDataInterface(BOELinesServiceDataInterfaces enumMSDI)
        {
            // The enum is converted to its SAP counterpart before the COM call, and the result is
            // returned wrapped rather than raw.
            var value = boelinesservice.GetDataInterface(enumMSDI.ConvertEnum<SAPbobsCOM.BOELinesServiceDataInterfaces>());
            return Wrapper.Wrapper.GetWrapper(value, this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            var value = boelinesservice.GetDataInterfaceFromXMLFile(bstrFileName);
            return Wrapper.Wrapper.GetWrapper(value, this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            var value = boelinesservice.GetDataInterfaceFromXMLString(bstrXMLString);
            return Wrapper.Wrapper.GetWrapper(value, this);
        }

        public BOELine GetBOELine(BOELineParams pIBOELineParams)
        {
            // The parameter must be a BOELineParamsSap; any other implementation makes the as-cast
            // yield null and the member access throw.
            SAPbobsCOM.BOELineParams _piboelineparams = (pIBOELineParams as BOELineParamsSap).OriginalSapObject;
            var value = boelinesservice.GetBOELine(_piboelineparams).GetWrapper(this);
            // The lambda repeats the same COM call with the same unwrapped parameters, so the SAP
            // value can be fetched again later.
            disposables.Add(new DisposeDecriptor { BaseObject = value, GetOriginSAPValueMethod = () => boelinesservice.GetBOELine(_piboelineparams), NameMethod = "GetBOELine" });
            Execute(OriginalSapObject, "GetBOELine");

            return value;
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Cleared so GetOriginalSapObject returns null after release.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return boelinesservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time and throws if newObject is not a
            // BOELinesService.
            boelinesservice = (dynamic)newObject;
        }
    }
}
