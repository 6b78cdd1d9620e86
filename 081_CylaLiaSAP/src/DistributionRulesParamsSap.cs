/*
 * Wraps an SAP Business One DI API DistributionRulesParams collection behind the
 * CylaLia.BaseLayer.DI.DistributionRulesParams interface and forwards calls to the held COM
 * object. Item and Add wrap the returned child in a DistributionRuleParams wrapper whose parent is
 * this object. Each such child is recorded in the base class's disposables along with a delegate
 * that reaches the raw SAP collection again. DisposeImp releases the held COM object and clears
 * the reference, so the forwarding members should not be used afterwards.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using Microsoft.CSharp.RuntimeBinder;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DistributionRulesParams))]
    internal class DistributionRulesParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.DistributionRulesParams
    {
        /// <summary>
        /// The wrapped COM collection, read by every forwarding member and replaced by DisposeImp
        /// and SetOriginalSapObject.
        /// </summary>
        private SAPbobsCOM.DistributionRulesParams distributionrulesparams;

        public SAPbobsCOM.DistributionRulesParams OriginalSapObject
        {
            get
            {
                return this.distributionrulesparams;
            }
            private set
            {
                this.distributionrulesparams = value;
            }
        }

        public DistributionRulesParamsSap(SAPbobsCOM.DistributionRulesParams __distributionrulesparams)
        {
            this.distributionrulesparams = __distributionrulesparams;
        }

        /// <summary>
        /// Held only in this wrapper and never passed to the SAP object.
        /// </summary>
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

        public int Count
        {
            get
            {
                return this.distributionrulesparams.Count;
            }
        }

        public CylaLia.BaseLayer.DI.DistributionRuleParams Item(object vtIndex)
        {
            // The dynamic wrapper is converted to the interface type at run time, so a mismatch
            // surfaces as a runtime binder error rather than at compile time.
            dynamic obj = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DistributionRuleParams>(distributionrulesparams.Item(vtIndex), this);
            // The delegate captures vtIndex, so it fetches the child from the raw collection by
            // that same index.
            this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = obj, GetOriginSAPValueMethod = () => distributionrulesparams.Item(vtIndex), NameMethod = "Item" });

            Execute(OriginalSapObject, "Item");
            return obj;
        }
        public CylaLia.BaseLayer.DI.DistributionRuleParams Add()
        {
            dynamic obj = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DistributionRuleParams>(this.distributionrulesparams.Add(), this);

            this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = obj, GetOriginSAPValueMethod = () => this.distributionrulesparams.Add(), NameMethod = "Add" });
            Execute(this.OriginalSapObject, "Add");

            return obj;
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.distributionrulesparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile, the XML string and schema reads are not followed by an Execute
            // call.
            string result = this.distributionrulesparams.ToXMLString();

            return result;
        }
        public string GetXMLSchema()
        {
            string result = this.distributionrulesparams.GetXMLSchema();

            return result;
        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared, because it can no longer
            // be reached once the reference is null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return distributionrulesparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for a non-null object of another type; a null
            // is stored as it is.
            distributionrulesparams = (SAPbobsCOM.DistributionRulesParams)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
