/*
 * Exposes an SAPbobsCOM DistributionRulesService through the BaseLayer DI interface. Each method
 * unwraps wrapper arguments to their SAP objects, calls the service and wraps the results with
 * Wrapper.GetWrapper, passing this as the owner. Methods that return an object record it in the
 * inherited disposables list, along with a lambda that repeats the same SAP call and the method
 * name. The add, update, delete and get methods then call Execute with the service and the method
 * name. DisposeImp releases the COM object and clears the reference, so the instance must not be
 * used afterwards.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Extensibility;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DistributionRulesService))]
    [Log("detailed")]
    class DistributionRulesServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DistributionRulesService
    {
        /// <summary>
        /// The setter is private, so only the constructor, DisposeImp and SetOriginalSapObject
        /// replace the wrapped service.
        /// </summary>
        public SAPbobsCOM.DistributionRulesService OriginalSapObject { private set; get; }

        public DistributionRulesServiceSap(SAPbobsCOM.DistributionRulesService __distributionrulesservice)
        {
            OriginalSapObject = __distributionrulesservice;
        }

        /// <summary>
        /// Backing field for Token, which is stored and returned unchanged with no further use
        /// here.
        /// </summary>
        private string lkt;
        public string Token
        {
            set
            {
                lkt = value;
            }
            get
            {
                return lkt;
            }
        }

        public object GetDataInterface(CylaLia.BaseLayer.DI.DistributionRulesServiceDataInterfaces enumMSDI)
        {
            // ConvertEnum maps the BaseLayer enum to the SAP enum before the call. Unlike the rule
            // methods, the data interface getters add no disposables entry and skip Execute.
            return Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DistributionRulesServiceDataInterfaces>(enumMSDI)),this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterfaceFromXMLFile(bstrFileName),this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterfaceFromXMLString(bstrXMLString),this);
        }

        public CylaLia.BaseLayer.DI.DistributionRuleParams AddDistributionRule(CylaLia.BaseLayer.DI.DistributionRule pIDistributionRule)
        {
           // The argument must be a DistributionRuleSap; any other type or null makes the as-cast
           // yield null and the property access throw NullReferenceException.
           SAPbobsCOM.DistributionRule _pidistributionrule  = (pIDistributionRule as DistributionRuleSap).OriginalSapObject;
           var retValue  = Wrapper.Wrapper.GetWrapper(OriginalSapObject.AddDistributionRule(_pidistributionrule),this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = retValue,
                GetOriginSAPValueMethod = () => OriginalSapObject.AddDistributionRule(_pidistributionrule),
                NameMethod = nameof(AddDistributionRule)
            });
            Execute(OriginalSapObject, nameof(AddDistributionRule));
            return retValue;
        }

        public void UpdateDistributionRule(CylaLia.BaseLayer.DI.DistributionRule pIDistributionRule)
        {
           // Same precondition as AddDistributionRule: only a DistributionRuleSap is accepted.
           SAPbobsCOM.DistributionRule _pidistributionrule  = (pIDistributionRule as DistributionRuleSap).OriginalSapObject;
            OriginalSapObject.UpdateDistributionRule(_pidistributionrule);
            Execute(OriginalSapObject, nameof(UpdateDistributionRule));
        }

        public void DeleteDistributionRule(CylaLia.BaseLayer.DI.DistributionRuleParams pIDistributionRuleParams)
        {
           // Requires a DistributionRuleParamsSap; any other type fails with
           // NullReferenceException here.
           SAPbobsCOM.DistributionRuleParams _pidistributionruleparams  = (pIDistributionRuleParams as DistributionRuleParamsSap).OriginalSapObject;
            OriginalSapObject.DeleteDistributionRule(_pidistributionruleparams);
            Execute(OriginalSapObject, nameof(DeleteDistributionRule));
        }

        public CylaLia.BaseLayer.DI.DistributionRule GetDistributionRule(CylaLia.BaseLayer.DI.DistributionRuleParams pIDistributionRuleParams)
        {
           // Requires a DistributionRuleParamsSap, just as DeleteDistributionRule does.
           SAPbobsCOM.DistributionRuleParams _pidistributionruleparams  = (pIDistributionRuleParams as DistributionRuleParamsSap).OriginalSapObject;
           var retValue  = Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDistributionRule(_pidistributionruleparams),this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = retValue,
                GetOriginSAPValueMethod = () => OriginalSapObject.GetDistributionRule(_pidistributionruleparams),
                NameMethod = nameof(GetDistributionRule)
            });
            Execute(OriginalSapObject, nameof(GetDistributionRule));
            return retValue;
        }

        public CylaLia.BaseLayer.DI.DistributionRulesParams GetDistributionRuleList()
        {
            // Takes no arguments, so the recorded lambda simply repeats the list call.
            var retValue  = Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDistributionRuleList(),this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = retValue,
                GetOriginSAPValueMethod = () => OriginalSapObject.GetDistributionRuleList(),
                NameMethod = nameof(GetDistributionRuleList)
            });
            Execute(OriginalSapObject, nameof(GetDistributionRuleList));
            return retValue;
        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared, so any later method call
            // on this instance throws NullReferenceException.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast resolves the conversion at run time. An object that is not a
            // DistributionRulesService throws RuntimeBinderException here rather than failing at
            // compile time.
            OriginalSapObject = (dynamic)newObject;
        }

	}
}
