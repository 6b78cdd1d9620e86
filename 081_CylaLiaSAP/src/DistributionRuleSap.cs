/*
 * Adapts an SAP Business One DI API DistributionRule COM object to the
 * BaseLayer.DI.DistributionRule interface. Scalar properties read and write straight through to
 * the wrapped COM object, and enum properties are converted between the two enum types. The child
 * collections are wrapped on first access and cached. Each is registered in the inherited
 * disposables list along with a delegate that re-reads it from the COM object. DisposeImp releases
 * the COM object.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using SboObject = SAPbobsCOM;
using CylaLia.SAP.Common;
namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.DistributionRule))]
    class DistributionRuleSap : BaseCOMBridge, BaseLayer.DI.DistributionRule
    {
        /// <summary>
        /// Every member reads and writes through this field, so it must stay non-null until
        /// DisposeImp runs.
        /// </summary>
        SboObject.DistributionRule distributionrule;
        public SboObject.DistributionRule OriginalSapObject { get { return distributionrule; } private set { distributionrule = value; } }
        public DistributionRuleSap(SboObject.DistributionRule __distributionrule)
        {
            distributionrule = __distributionrule;
        }
        /// <summary>
        /// The token is only stored here and is never passed to the COM object.
        /// </summary>
        protected string token;
        public string Token { get { return token; } set { token = value; } }

        public String FactorCode { get { return distributionrule.FactorCode; } set { distributionrule.FactorCode = value; } }
        public String FactorDescription { get { return distributionrule.FactorDescription; } set { distributionrule.FactorDescription = value; } }
        public Double TotalFactor { get { return distributionrule.TotalFactor; } set { distributionrule.TotalFactor = value; } }
        public String Direct { get { return distributionrule.Direct; } set { distributionrule.Direct = value; } }
        public Int32 InWhichDimension { get { return distributionrule.InWhichDimension; } set { distributionrule.InWhichDimension = value; } }
        protected CylaLia.BaseLayer.DI.DistributionRuleLines distributionrulelines;
        public CylaLia.BaseLayer.DI.DistributionRuleLines DistributionRuleLines
        {
            get
            {
                // The wrapper is built on first read and then reused, so repeated reads return the
                // same instance and register only one descriptor.
                if (distributionrulelines == null)
                {

                    distributionrulelines = Wrapper.Wrapper.GetWrapper<SboObject.DistributionRuleLines>(distributionrule.DistributionRuleLines, this);
                    // The lambda reads distributionrule.DistributionRuleLines when it is invoked,
                    // not now, so it sees whatever object the field holds at that time.
                    disposables.Add(new DisposeDecriptor() { BaseObject = distributionrulelines, GetOriginSAPValueMethod = (() => { return distributionrule.DistributionRuleLines; }), NameProperty = "DistributionRuleLines" });
                }
                return distributionrulelines;
            }
        }
        /// <summary>
        /// ConvertEnum converts in both directions: COM to BaseLayer on get, and BaseLayer to COM
        /// on set.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum Active { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(distributionrule.Active); } set { distributionrule.Active = Wrapper.Wrapper.ConvertEnum<SboObject.BoYesNoEnum>(value); } }
        protected CylaLia.BaseLayer.DI.Fields userfields;
        /// <summary>
        /// Uses the same lazy wrap-and-register pattern as DistributionRuleLines.
        /// </summary>
        public CylaLia.BaseLayer.DI.Fields UserFields { get { if (userfields == null) { userfields = Wrapper.Wrapper.GetWrapper<SboObject.Fields>(distributionrule.UserFields, this); disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = (() => { return distributionrule.UserFields; }), NameProperty = "UserFields" }); } return userfields; } }
        public CylaLia.BaseLayer.DI.BoYesNoEnum IsFixedAmount { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(distributionrule.IsFixedAmount); } set { distributionrule.IsFixedAmount = Wrapper.Wrapper.ConvertEnum<SboObject.BoYesNoEnum>(value); } }

        /// <summary>
        /// The file and string import calls and ToXMLFile are followed by Execute, while
        /// ToXMLString and GetXMLSchema just return the COM result.
        /// </summary>
        public void ToXMLFile(String bstrFileName){distributionrule.ToXMLFile(bstrFileName);Execute(OriginalSapObject,"ToXMLFile");}
        public String ToXMLString(){String ret=distributionrule.ToXMLString();return ret;}
        public String GetXMLSchema(){String ret=distributionrule.GetXMLSchema();return ret;}
        public void FromXMLFile(String bstrFileName){distributionrule.FromXMLFile(bstrFileName);Execute(OriginalSapObject,"FromXMLFile");}
        public void FromXMLString(String bstrXML){distributionrule.FromXMLString(bstrXML);Execute(OriginalSapObject,"FromXMLString");}
        public override void DisposeImp()
        {

            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After this, any member that touches distributionrule throws NullReferenceException.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject(){object ret = distributionrule;return ret;}
        /// <summary>
        /// The dynamic conversion is checked at run time, so an object of another type throws
        /// there; cached child wrappers are left unchanged.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) { distributionrule = (dynamic)newObject; }
    }
}
