/*
 * Wraps a SAPbobsCOM GTIsService COM object behind the GTIsService interface, forwarding each call
 * to the held object and wrapping COM results through Wrapper.GetWrapper with this bridge as
 * owner. Import unwraps its GTIParamsSap argument, registers the result with a re-fetch delegate
 * in disposables, then calls Execute. DisposeImp releases the COM object and nulls the field.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.GTIsService))]

    internal class GTIsServiceSap : BaseCOMBridge , GTIsService
    {                   
        [Log]
        public SAPbobsCOM.GTIsService OriginalSapObject
        {
            get
            {
                return gtisservice;
            }

            private set
            {
                gtisservice = value;
            }
        }
        private SAPbobsCOM.GTIsService gtisservice;
        private string token;

		[Log]
        public GTIsServiceSap (SAPbobsCOM.GTIsService __gtisservice)
        {
            this.gtisservice = __gtisservice;
        }

		[Log]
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

		[Log]
        public object GetDataInterface (GTIsServiceDataInterfaces enumMSDI)
        {
            // The wrapper enum is converted to the SAPbobsCOM enum because the COM method accepts
            // only its own type.
            var dataInterfaceType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.GTIsServiceDataInterfaces>(enumMSDI);
			object result = Wrapper.Wrapper.GetWrapper(gtisservice.GetDataInterface(dataInterfaceType), this);
			return result;
		}

		[Log]
        public object GetDataInterfaceFromXMLFile (string bstrFileName)
        {
            var result = Wrapper.Wrapper.GetWrapper(gtisservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
			return result;
		}

		[Log]
        public object GetDataInterfaceFromXMLString (string bstrXMLString)
        {
            var result = Wrapper.Wrapper.GetWrapper(gtisservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
			return result;
		}

		[Log]
        public GTIParamsCollection Import (GTIParams pIGTIParams)
        {
            // The argument must be a GTIParamsSap; any other implementation or null makes the
            // as-cast yield null and this line throw.
            SAPbobsCOM.GTIParams _pigtiparams = (pIGTIParams as GTIParamsSap).OriginalSapObject;
			var result = Wrapper.Wrapper.GetWrapper(gtisservice.Import(_pigtiparams), this);
			// The delegate calls the COM Import again with the same parameters, so invoking
			// GetOriginSAPValueMethod re-runs the import rather than returning the earlier result.
			disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return gtisservice.Import(_pigtiparams); }, NameMethod = "Import" });
            Execute(OriginalSapObject, "Import");
            return result;
        }

		[Log]
        public override void DisposeImp ()
        {
            // After release the field is null, so GetOriginalSapObject returns null from here on.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

		[Log]
        public override object GetOriginalSapObject ()
        {
            return gtisservice;
        }

		[Log]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion defers type checking, so an object that is not a GTIsService
            // fails only at run time.
            gtisservice = (dynamic)newObject;
        }
    }
}
