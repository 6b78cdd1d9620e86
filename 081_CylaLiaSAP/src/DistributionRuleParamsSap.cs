/*
 * Wraps an SAP Business One DI API DistributionRuleParams COM object behind the CylaLia
 * DistributionRuleParams interface. Property reads and writes and XML import and export go
 * straight to the held object. One field backs OriginalSapObject, GetOriginalSapObject and
 * SetOriginalSapObject, so replacing it redirects every later call. DisposeImp releases the COM
 * object and clears the field, so later member calls throw NullReferenceException.
 */
using System;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DistributionRuleParams))]
    internal class DistributionRuleParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.DistributionRuleParams, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        private SAPbobsCOM.DistributionRuleParams distributionruleparams;
        public SAPbobsCOM.DistributionRuleParams OriginalSapObject
        {
            get
            {
                return distributionruleparams;
            }
            private set
            {
                distributionruleparams = value;
            }
        }
        public DistributionRuleParamsSap(SAPbobsCOM.DistributionRuleParams __distributionruleparams)
        {
            distributionruleparams = __distributionruleparams;
        }

        /// <summary>
        /// Only held here; no member in this class reads it.
        /// </summary>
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

        public string FactorCode
        {
            get
            {
                return distributionruleparams.FactorCode;
            }
            set
            {
                distributionruleparams.FactorCode = value;
            }
        }

        /// <summary>
        /// Read-only: the interface exposes no way to set the description.
        /// </summary>
        public string FactorDescription
        {
            get
            {
                return distributionruleparams.FactorDescription;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            distributionruleparams.ToXMLFile(bstrFileName);
            // The direct call has already run; the object and method name then go to the base
            // bridge's Execute. ToXMLString and GetXMLSchema skip this step.
            this.Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return distributionruleparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return distributionruleparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            distributionruleparams.FromXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            distributionruleparams.FromXMLString(bstrXML);
            this.Execute(OriginalSapObject, "FromXMLString");
        }


        public override void DisposeImp()
        {
            // Release comes before nulling, while the reference still exists; the private setter
            // then clears the shared field.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return distributionruleparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at runtime. A null passes, but an object of another COM
            // type fails with RuntimeBinderException instead of a compile error.
            distributionruleparams = (dynamic)newObject;
        }

    }
}
