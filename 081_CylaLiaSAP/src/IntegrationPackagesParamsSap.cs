/*
 * Wraps an SAPbobsCOM IntegrationPackagesParams collection behind the IntegrationPackagesParams
 * interface by forwarding each call to the COM object. Item and Add wrap the returned child
 * through Wrapper.GetWrapper with this object as parent. They then add a descriptor to disposables
 * and call Execute with the method name. DisposeImp releases the COM object, and the base class
 * can read or replace it through GetOriginalSapObject and SetOriginalSapObject.
 */
using System;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [SAP.Wrapper.Wraps(WrapperType = typeof (SAPbobsCOM.IntegrationPackagesParams))]
    internal class IntegrationPackagesParamsSap : BaseCom.BaseCOMBridge, IntegrationPackagesParams
    {
        /// <summary>
        /// Every forwarding member reads this one field, so an object passed to
        /// SetOriginalSapObject becomes the target of all later calls.
        /// </summary>
        private SAPbobsCOM.IntegrationPackagesParams integrationpackagesparams;
        public SAPbobsCOM.IntegrationPackagesParams OriginalSapObject
        {
            get { return integrationpackagesparams; }
            private set { integrationpackagesparams = value; }
        }

        public IntegrationPackagesParamsSap(SAPbobsCOM.IntegrationPackagesParams __integrationpackagesparams)
        {
            integrationpackagesparams = __integrationpackagesparams;
        }

        /// <summary>
        /// Token is held only in this wrapper and is never passed to the COM object here.
        /// </summary>
        private string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int Count
        {
            get { return integrationpackagesparams.Count; }
        }

        public IntegrationPackageParams Item(object vtIndex)
        {
            var result = SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.IntegrationPackageParams>(integrationpackagesparams.Item(vtIndex),this);
            // The descriptor keeps a lambda that calls Item again with the same vtIndex, so the
            // raw child can be fetched anew instead of being held.
            disposables.Add(new BaseCom.DisposeDecriptor
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => integrationpackagesparams.Item(vtIndex),
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return result;
        }

        public IntegrationPackageParams Add()
        {
            var result = SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.IntegrationPackageParams>(integrationpackagesparams.Add(),this);
            disposables.Add(new BaseCom.DisposeDecriptor
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => integrationpackagesparams.Add(),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            integrationpackagesparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile, this and GetXMLSchema return without calling Execute.
            var result = integrationpackagesparams.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            var result = integrationpackagesparams.GetXMLSchema();
            return result;
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // With the field null, any later forwarding call throws NullReferenceException.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
        	var result = integrationpackagesparams;
            return result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
        	integrationpackagesparams = (SAPbobsCOM.IntegrationPackagesParams)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // foreach over this wrapper fails, so walk it with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
