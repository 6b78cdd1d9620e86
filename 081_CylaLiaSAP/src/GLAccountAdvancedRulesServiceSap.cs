/*
 * Adapts an SAP Business One DI API GLAccountAdvancedRulesService COM object to the CylaLia
 * BaseLayer service interface. Each call unwraps its argument from the matching Sap wrapper to the
 * underlying COM object, forwards it to the wrapped service, wraps any result with
 * Wrapper.GetWrapper using this instance as owner, and then calls Execute with the member name.
 * Methods that return an object also record a DisposeDecriptor holding the result and a lambda
 * that repeats the same COM call. The wrapped COM reference is the shared state:
 * SetOriginalSapObject can replace it and DisposeImp releases it.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.GLAccountAdvancedRulesService))]
    class GLAccountAdvancedRulesServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.GLAccountAdvancedRulesService
    {
        /// <summary>
        /// The single COM reference that every method calls through; it is null after DisposeImp,
        /// so later calls throw NullReferenceException.
        /// </summary>
        private SAPbobsCOM.GLAccountAdvancedRulesService glaccountadvancedrulesservice;

        public SAPbobsCOM.GLAccountAdvancedRulesService OriginalSapObject
        {
            get { return glaccountadvancedrulesservice; }
            private set { glaccountadvancedrulesservice = value; }
        }   

        public GLAccountAdvancedRulesServiceSap(SAPbobsCOM.GLAccountAdvancedRulesService __glaccountadvancedrulesservice)
        {
            glaccountadvancedrulesservice = __glaccountadvancedrulesservice;
        }

        private string mvb;
        public string Token
        {
            get
            {
                return mvb;
            }
            set
            {
                mvb = value;
            }
        }

        public object GetDataInterface(CylaLia.BaseLayer.DI.GLAccountAdvancedRulesServiceDataInterfaces enumMSDI)
        {
            // The BaseLayer enum is mapped to the SAPbobsCOM enum through ConvertEnum before the
            // COM call, and the raw interface returned is wrapped with this as owner.
            return Wrapper.Wrapper.GetWrapper(glaccountadvancedrulesservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.GLAccountAdvancedRulesServiceDataInterfaces>(enumMSDI)),this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(glaccountadvancedrulesservice.GetDataInterfaceFromXMLFile(bstrFileName),this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(glaccountadvancedrulesservice.GetDataInterfaceFromXMLString(bstrXMLString),this);
        }

        public CylaLia.BaseLayer.DI.GLAccountAdvancedRule Get(CylaLia.BaseLayer.DI.GLAccountAdvancedRuleParams pIGLAccountAdvancedRuleParams)
        {
            // The `as` cast yields null for any argument that is not a
            // GLAccountAdvancedRuleParamsSap, so the OriginalSapObject read then throws
            // NullReferenceException; callers must pass the Sap wrapper type.
            SAPbobsCOM.GLAccountAdvancedRuleParams _piglaccountadvancedruleparams = (pIGLAccountAdvancedRuleParams as GLAccountAdvancedRuleParamsSap).OriginalSapObject;

            dynamic res = Wrapper.Wrapper.GetWrapper(
            glaccountadvancedrulesservice.Get(
            _piglaccountadvancedruleparams), this);

            // The lambda captures the same unwrapped params, so invoking it repeats the Get call
            // against whatever service instance the field holds at that moment.
            disposables.Add(new DisposeDecriptor() { BaseObject = res, GetOriginSAPValueMethod = () =>
            {
                return glaccountadvancedrulesservice.Get(_piglaccountadvancedruleparams);
            }, NameMethod = "Get" });
            // Execute runs only after the COM call has returned and the descriptor is registered;
            // an exception from Get skips both.
            this.Execute(this.OriginalSapObject, "Get");
            return res;
        }

        #region Add

        public CylaLia.BaseLayer.DI.GLAccountAdvancedRuleParams Add(CylaLia.BaseLayer.DI.GLAccountAdvancedRule pIGLAccountAdvancedRule)
        {
            SAPbobsCOM.GLAccountAdvancedRule _piglaccountadvancedrule = (pIGLAccountAdvancedRule as GLAccountAdvancedRuleSap).OriginalSapObject;

            dynamic res = Wrapper.Wrapper.GetWrapper(
            glaccountadvancedrulesservice.Add(
            _piglaccountadvancedrule), this);

            // As with Get, the stored lambda calls Add again with the same rule object.
            disposables.Add(new DisposeDecriptor() { BaseObject = res, GetOriginSAPValueMethod = () =>
            {
                return glaccountadvancedrulesservice.Add(_piglaccountadvancedrule);
            }, NameMethod = "Add" });
            this.Execute(this.OriginalSapObject, "Add");
            return res;
        }        
        #endregion Add

        #region Update

        public void Update(CylaLia.BaseLayer.DI.GLAccountAdvancedRule pIGLAccountAdvancedRule)
        {
            SAPbobsCOM.GLAccountAdvancedRule _piglaccountadvancedrule = (pIGLAccountAdvancedRule as GLAccountAdvancedRuleSap).OriginalSapObject;
            // Update returns nothing, so no DisposeDecriptor is registered and Execute follows the
            // COM call directly.
            glaccountadvancedrulesservice.Update(_piglaccountadvancedrule);
            this.Execute(this.OriginalSapObject, "Update");
            
        }        
        #endregion Update

        #region Delete

        public void Delete(CylaLia.BaseLayer.DI.GLAccountAdvancedRuleParams pIGLAccountAdvancedRuleParams)
        {
            SAPbobsCOM.GLAccountAdvancedRuleParams _piglaccountadvancedruleparams = (pIGLAccountAdvancedRuleParams as GLAccountAdvancedRuleParamsSap).OriginalSapObject;
            // Same argument rule as Get: only a GLAccountAdvancedRuleParamsSap can be unwrapped
            // here.
            glaccountadvancedrulesservice.Delete(_piglaccountadvancedruleparams);
            this.Execute(this.OriginalSapObject, "Delete");
            
        }   
        #endregion Delete

        #region GetList

        public CylaLia.BaseLayer.DI.GLAccountAdvancedRuleParamsCollection GetList()
        {
            // GetList takes no arguments, so there is nothing to unwrap.
            dynamic res = Wrapper.Wrapper.GetWrapper(glaccountadvancedrulesservice.GetList(), this);

            disposables.Add(new DisposeDecriptor() { BaseObject = res, GetOriginSAPValueMethod = () =>
            {
                return glaccountadvancedrulesservice.GetList();
            }, NameMethod = "GetList" });

            this.Execute(this.OriginalSapObject, "GetList");

            return res;
        }
        #endregion GetList

        #region DisposeImp

        public override void DisposeImp()
        {
            // The COM object is released first and the field cleared afterwards, so the reference
            // is still valid when passed to ReleaseCOMObject.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;         
        }

        #endregion DisposeImp

        #region GetOriginal

        public override object GetOriginalSapObject()
        {
            return glaccountadvancedrulesservice;
        }
        #endregion GetOriginal

        #region SetOriginal

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to run time; an object that is not a
            // GLAccountAdvancedRulesService throws a RuntimeBinderException.
            this.glaccountadvancedrulesservice = (dynamic)newObject;
        }
        #endregion SetOriginal



    }

}
