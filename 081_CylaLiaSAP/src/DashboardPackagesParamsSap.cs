/*
 * Wraps a SAP Business One DashboardPackagesParams COM collection and forwards Count, Item, Add
 * and the XML calls to it. Item and Add wrap each returned child with this object as its parent
 * and record a descriptor for it in the inherited disposables list before calling Execute with the
 * method name. DisposeImp releases the wrapped COM object, after which the members that
 * dereference it throw NullReferenceException.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(global::SAPbobsCOM.DashboardPackagesParams))]
    [Log("detailed")]
    class DashboardPackagesParamsSap : BaseCOMBridge, DashboardPackagesParams
    {
        private global::SAPbobsCOM.DashboardPackagesParams dashboardpackagesparams;

        public global::SAPbobsCOM.DashboardPackagesParams OriginalSapObject
        {
            get
            {
                return this.dashboardpackagesparams;
            }
            private set
            {
                this.dashboardpackagesparams = value;
            }
        }

        public DashboardPackagesParamsSap(global::SAPbobsCOM.DashboardPackagesParams __dashboardpackagesparams)
        {
            this.dashboardpackagesparams = __dashboardpackagesparams;
        }
        /// <summary>
        /// Kept only in this wrapper; nothing here passes it to the SAP object.
        /// </summary>
        string token;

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
                return dashboardpackagesparams.Count;
            }
        }

        public DashboardPackageParams Item(object vtIndex)
        {
          // The child comes straight from the SAP collection and is wrapped with this object as
          // its parent.
          object item=  SAP.Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.DashboardPackageParams>(this.dashboardpackagesparams.Item(vtIndex), this);
            // The lambda captures vtIndex, so it repeats the same lookup with the same index as
            // this call.
            disposables.Add(new DisposeDecriptor() { BaseObject = item, GetOriginSAPValueMethod = () => { return this.dashboardpackagesparams.Item(vtIndex); }, NameMethod = "Item" });
            // Runs only after the child has been wrapped and registered.
            Execute(OriginalSapObject, "Item");
            return (DashboardPackageParams)item;
        }
        /// <summary>
        /// Adds new element
        /// </summary>
        public DashboardPackageParams Add()
        {
            object item = SAP.Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.DashboardPackageParams>(this.dashboardpackagesparams.Add(), this);
            // Same pattern as Item, but the stored lambda repeats the Add call itself.
            disposables.Add(new DisposeDecriptor() { BaseObject = item, GetOriginSAPValueMethod = () => { return this.dashboardpackagesparams.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return (DashboardPackageParams)item;
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.dashboardpackagesparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return this.dashboardpackagesparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.dashboardpackagesparams.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            // The release must come before the field is cleared, or null would be passed instead.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return dashboardpackagesparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic assignment is converted at runtime, so an object of the wrong type
            // throws RuntimeBinderException here.
            this.dashboardpackagesparams = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is unsupported, so foreach over this wrapper throws; read elements
            // through Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
