/*
 * Wraps an SAP Business One COM collection of tax report business partners behind the CylaLia
 * layer's interface, forwarding each member to the held COM object. Item and Add wrap each
 * returned COM partner and record it in the base class's disposables list. They then report the
 * call to Execute by name, as ToXMLFile does too. DisposeImp releases the COM object and clears
 * the reference.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;
    using System;
    using System.Runtime.CompilerServices;
    using SAPbobsCOM;

    [Wraps(WrapperType = typeof(SAPbobsCOM.TaxReportBusinessPartners))]
    internal class TaxReportBusinessPartnersSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxReportBusinessPartners, IDisposable, IBaseSap
    {
        /// <summary>
        /// Backing field for OriginalSapObject; DisposeImp sets it to null, so members called after
        /// disposal dereference null.
        /// </summary>
        SAPbobsCOM.TaxReportBusinessPartners taxreportbusinesspartners;

        public SAPbobsCOM.TaxReportBusinessPartners OriginalSapObject
        {
            get
            {
                return taxreportbusinesspartners;
            }

            private set
            {
                taxreportbusinesspartners = value;
            }
        }

        public TaxReportBusinessPartnersSap(global::SAPbobsCOM.TaxReportBusinessPartners __taxreportbusinesspartners)
        {
            OriginalSapObject = __taxreportbusinesspartners;
        }

        string rre;

        /// <summary>
        /// Plain storage; nothing in this class reads Token.
        /// </summary>
        public string Token
        {
            get
            {
                return rre;
            }

            set
            {
                rre = value;
            }
        }

        public int Count
        {
            get
            {
                return taxreportbusinesspartners.Count;
            }
        }

        public CylaLia.BaseLayer.DI.TaxReportBusinessPartner Item(object vtIndex)
        {
            // The child wrapper gets this object as its parent.
            var __result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxReportBusinessPartner>(taxreportbusinesspartners.Item(vtIndex), this);
            // The descriptor's lambda captures vtIndex and repeats the same Item call, so the COM
            // value can be fetched again under the name "Item".
            disposables.Add(new DisposeDecriptor(){BaseObject = __result, GetOriginSAPValueMethod = () => taxreportbusinesspartners.Item(vtIndex), NameMethod = "Item"}
            );
            Execute(OriginalSapObject, "Item");
            return __result;
        }

        public CylaLia.BaseLayer.DI.TaxReportBusinessPartner Add()
        {
            var __result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxReportBusinessPartner>(taxreportbusinesspartners.Add(), this);
            disposables.Add(new DisposeDecriptor(){BaseObject = __result, GetOriginSAPValueMethod = () => taxreportbusinesspartners.Add(), NameMethod = "Add"}
            );
            Execute(OriginalSapObject, "Add");
            return __result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            taxreportbusinesspartners.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike Item, Add and ToXMLFile, the XML getters do not call Execute.
            var __result = taxreportbusinesspartners.ToXMLString();
            return __result;
        }

        public string GetXMLSchema()
        {
            var __result = taxreportbusinesspartners.GetXMLSchema();
            return __result;
        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared, so the released object
            // is no longer reachable through this wrapper.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return taxreportbusinesspartners;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type; null passes through.
            taxreportbusinesspartners = (global::SAPbobsCOM.TaxReportBusinessPartners)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported; iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
