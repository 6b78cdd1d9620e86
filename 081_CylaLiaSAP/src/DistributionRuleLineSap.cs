/*
 * Wraps an SAPbobsCOM.DistributionRuleLine COM object behind the
 * CylaLia.BaseLayer.DI.DistributionRuleLine interface. Every property and XML method forwards
 * straight to the wrapped object. The three void XML methods then pass the object and the method
 * name to the inherited Execute. DisposeImp releases the COM object and clears the reference, so
 * no member should be used after disposal.
 */
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DistributionRuleLine))]
    internal class DistributionRuleLineSap : CylaLia.SAP.BaseCom.BaseCOMBridge,
                                               CylaLia.BaseLayer.DI.DistributionRuleLine
    {
        /// <summary>
        /// Every member reads and writes through this single reference. Once DisposeImp or
        /// SetOriginalSapObject sets it to null, any property access throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.DistributionRuleLine distributionruleline;
        public SAPbobsCOM.DistributionRuleLine OriginalSapObject
        {
            get
            {
                return distributionruleline;
            }
            private set
            {
                distributionruleline = value;
            }
        }

        /// <summary>
        /// The constructor stores the given object without a null check. From then on the wrapper
        /// owns it, and DisposeImp releases it.
        /// </summary>
        public DistributionRuleLineSap(SAPbobsCOM.DistributionRuleLine __distributionruleline)
        {
            distributionruleline = __distributionruleline;
        }

        
        /// <summary>
        /// Token lives only in the wrapper and is never copied to the COM object.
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


        public string CenterCode
        {
            get
            {
                return distributionruleline.CenterCode;
            }
            set
            {
                distributionruleline.CenterCode = value;
            }
        }

        public double TotalInCenter
        {
            get
            {
                return distributionruleline.TotalInCenter;
            }
            set
            {
                distributionruleline.TotalInCenter = value;
            }
        }

        public DateTime Effectivefrom
        {
            get
            {
                return distributionruleline.Effectivefrom;
            }
            set
            {
                distributionruleline.Effectivefrom = value;
            }
        }

        public DateTime EffectiveTo
        {
            get
            {
                return distributionruleline.EffectiveTo;
            }
            set
            {
                distributionruleline.EffectiveTo = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            distributionruleline.ToXMLFile(bstrFileName);
            // Execute runs after the COM call has already completed, and it receives the method
            // name as a string.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return distributionruleline.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return distributionruleline.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            distributionruleline.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            distributionruleline.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The COM object is released first, and then the field is cleared through the private
            // setter.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return distributionruleline;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic assignment converts the object at runtime, so a mismatched object fails
            // here rather than at compile time. The previous object is replaced without being
            // released.
            distributionruleline = (dynamic)newObject;
        }
    }
}
