/*
 * Wraps an SAPbobsCOM work-order collection behind the library's PM_WorkOrdersCollection interface
 * by forwarding each call to the held COM object. Item and Add wrap each returned element and
 * register it in the base bridge's disposables list. Item, Add and ToXMLFile then report their
 * method name through Execute. DisposeImp releases the COM object and clears the reference.
 */
using CylaLia.SAP.BaseCom;
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.PM_WorkOrdersCollection))]
    partial class PM_WorkOrdersCollectionSap : BaseCOMBridge, PM_WorkOrdersCollection
    {
        #region Private members
        /// <summary>
        /// The wrapped COM object. Every forwarding member reads this field directly, so it must
        /// stay non-null until DisposeImp runs.
        /// </summary>
        private SAPbobsCOM.PM_WorkOrdersCollection pm_workorderscollection;
        private string pgx;

        #endregion
        #region  Public properties 
        new public SAPbobsCOM.PM_WorkOrdersCollection OriginalSapObject
        {
            get
            {
                return pm_workorderscollection;
            }
            private set
            {
                pm_workorderscollection = value;
            }
        }
        #endregion

        public PM_WorkOrdersCollectionSap(SAPbobsCOM.PM_WorkOrdersCollection __pm_workorderscollection)
        {
            OriginalSapObject = __pm_workorderscollection;

        }

        public string Token
        {
            get
            {
                return pgx;

            }
            set
            {
                pgx = value;

            }
        }
        public int Count
        {
            get
            {
                return pm_workorderscollection.Count;

            }

        }

        public   PM_WorkOrderData Item(object vtIndex)
        {

           // The element is wrapped with this collection passed as its parent. It is then recorded
           // in disposables with a delegate that repeats the SAP Item call for the same vtIndex,
           // so the base bridge can reach the raw element again later.
           var o= CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_WorkOrderData>(pm_workorderscollection.Item( vtIndex),this);
            disposables.Add(new DisposeDecriptor { BaseObject = o, GetOriginSAPValueMethod = new Func<object>(delegate () { return pm_workorderscollection.Item(vtIndex); }), NameMethod = "Item" });
            Execute(this.OriginalSapObject, "Item");
            return o;
        }
        public   PM_WorkOrderData Add()
        {
           
            var o = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_WorkOrderData>(pm_workorderscollection.Add() ,this);
            // Same registration as Item, but each call of this delegate runs Add on the collection
            // again.
            disposables.Add(new DisposeDecriptor { BaseObject = o, GetOriginSAPValueMethod = new Func<object>(delegate () { return pm_workorderscollection.Add(); }), NameMethod = "Add" });
            Execute(this.OriginalSapObject, "Add");
            return o;


        }
        public   void ToXMLFile(string bstrFileName)
        {

            pm_workorderscollection.ToXMLFile(bstrFileName); Execute(this.OriginalSapObject, "ToXMLFile");


        }
        public   string ToXMLString()
        {
           // Unlike ToXMLFile, this method and GetXMLSchema return the COM result directly without
           // calling Execute.
           return pm_workorderscollection.ToXMLString();


        }
        public   string GetXMLSchema()
        {

            return pm_workorderscollection.GetXMLSchema();


        }

        public override void DisposeImp()
        {


            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Once the field is null, Count, Item and the other forwarding members throw
            // NullReferenceException if they are used.
            this.OriginalSapObject = null;

        }
        public override object GetOriginalSapObject()
        {

            return pm_workorderscollection;

        }

        public override void SetOriginalSapObject(dynamic newObject)
        {
            // The dynamic value is converted at run time, so an object that is not a
            // PM_WorkOrdersCollection fails at this assignment.
            this.pm_workorderscollection = newObject;

        }



        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
