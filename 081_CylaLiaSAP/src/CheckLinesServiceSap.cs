/*
 * Adapts an SAPbobsCOM.CheckLinesService COM object to the CylaLia.BaseLayer.DI.CheckLinesService
 * interface by holding the SAP object and forwarding each call to it. Each SAP result is passed
 * through Wrapper.GetWrapper with this bridge as the second argument. The two fetch methods also
 * register their result in the inherited disposables list, then call Execute with the method name.
 * DisposeImp releases the COM object and nulls the reference, so later calls on this instance hit
 * a null field.
 */
using System;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CheckLinesService))]
    class CheckLinesServiceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.CheckLinesService
    {
        /// <summary>
        /// Backing field shared by OriginalSapObject and the Get/SetOriginalSapObject overrides;
        /// the lambdas stored in disposables read this field when they run, so they use whatever
        /// object it holds then.
        /// </summary>
        private SAPbobsCOM.CheckLinesService checklinesservice;
        public SAPbobsCOM.CheckLinesService OriginalSapObject
        {
            get
            {
                return this.checklinesservice;
            }
            private set
            {
                this.checklinesservice = value;
            }
        }
        /// <summary>
        /// The SAP object is stored as given, with no null check.
        /// </summary>
        public CheckLinesServiceSap(SAPbobsCOM.CheckLinesService __checklinesservice)
        {
            this.checklinesservice = __checklinesservice;
        }
        private string token;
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
        /// <summary>
        /// The base-layer enum is turned into the SAP enum by Wrapper.ConvertEnum before the SAP
        /// call is made.
        /// </summary>
        public object GetDataInterface(CylaLia.BaseLayer.DI.CheckLinesServiceDataInterfaces enumMSDI)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(checklinesservice.GetDataInterface(CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CheckLinesServiceDataInterfaces>(enumMSDI)), this);
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(checklinesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(checklinesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
        #region //Methods
        public CylaLia.BaseLayer.DI.CheckLine GetCheckLine(CylaLia.BaseLayer.DI.CheckLineParams pICheckLineParams)
        {
            // Expects a CheckLineParamsSap; any other implementation makes the as-cast yield null,
            // and reading OriginalSapObject then throws NullReferenceException.
            SAPbobsCOM.CheckLineParams _pichecklineparams = (pICheckLineParams as CheckLineParamsSap).OriginalSapObject;
            var res = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CheckLine>(
                checklinesservice.GetCheckLine(_pichecklineparams)
            , this);
            // Records the wrapper, the method name and a lambda that repeats the same SAP call
            // with the same captured params.
            this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = res,
                GetOriginSAPValueMethod = () =>
                {
                    return checklinesservice.GetCheckLine(_pichecklineparams);
                },
                NameMethod = "GetCheckLine",
            });
            // Runs only after the SAP call has returned and the result has been registered.
            this.Execute(this.OriginalSapObject, "GetCheckLine");
            return res;
        }
        public CylaLia.BaseLayer.DI.CheckLinesParams GetValidCheckLineList()
        {
            var res = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CheckLinesParams>(
                checklinesservice.GetValidCheckLineList()
            , this);
            // Same registration as in GetCheckLine, with a parameterless repeat call.
            this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = res,
                GetOriginSAPValueMethod = () =>
                {
                    return checklinesservice.GetValidCheckLineList();
                },
                NameMethod = "GetValidCheckLineList",
            });
            this.Execute(this.OriginalSapObject, "GetValidCheckLineList");
            return res;
        }
        #endregion
        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared, so the release still
            // receives the live object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.checklinesservice;
        }
        public override void SetOriginalSapObject(dynamic newObject)
        {
            this.checklinesservice = newObject;
        }
    }
}
