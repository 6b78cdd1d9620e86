/*
 * Wraps a SAPbobsCOM PM_OpenIssuesCollection COM object behind the DI.PM_OpenIssuesCollection
 * interface. Item and Add wrap each returned PM_OpenIssueData through Wrapper.GetWrapper, with
 * this object as parent. They record that wrapper in the inherited disposables list, along with a
 * delegate that repeats the same collection call and the method name. After their COM call, Item,
 * Add and ToXMLFile pass the underlying object and method name to the inherited Execute.
 * DisposeImp releases the COM object and clears the field.
 */
namespace CylaLia.SAP
{
    using NLog;
    using System;
    using CylaLia.BaseLayer;
    using CylaLia.SAP.Common;
    using SAPbobsCOM;
    using DI = BaseLayer.DI;
    using CylaLia.SAP.Wrapper;
    using CylaLia.SAP.BaseCom;
    using PostSharp.Patterns.Diagnostics;
    [Wraps(WrapperType = typeof(SAPbobsCOM.PM_OpenIssuesCollection))]
    [Log()]
    internal class PM_OpenIssuesCollectionSap : BaseCOMBridge, DI.PM_OpenIssuesCollection
    {
        private SAPbobsCOM.PM_OpenIssuesCollection pm_openissuescollection;
        /// <summary>
        /// Stored and returned through Token only; nothing else in this class reads it.
        /// </summary>
        private string token;
        public SAPbobsCOM.PM_OpenIssuesCollection OriginalSapObject
        {
            get
            {
                return this.pm_openissuescollection;
            }
            private set
            {
                this.pm_openissuescollection = value;
            }
        }
        public PM_OpenIssuesCollectionSap(SAPbobsCOM.PM_OpenIssuesCollection __pm_openissuescollection)
        {
            this.pm_openissuescollection = __pm_openissuescollection;
        }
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
                return pm_openissuescollection.Count;
            }
        }
        public DI.PM_OpenIssueData Item(object vtIndex)
        {
            {
                // The delegate below captures this index, so calling it fetches the item at the
                // same position again.
                object index = vtIndex;
                // The COM call runs first and GetWrapper receives its result; Execute is only
                // reached if this call and the wrapping succeed.
                dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_OpenIssueData>(pm_openissuescollection.Item(index), this);
                disposables.Add(new DisposeDecriptor
                {
                    BaseObject = wrapper,
                    GetOriginSAPValueMethod = () => pm_openissuescollection.Item(index),
                    NameMethod = "Item"
                });
                this.Execute(this.OriginalSapObject, "Item");
                return wrapper;
            }
        }
        public DI.PM_OpenIssueData Add()
        {
            {
                dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_OpenIssueData>(pm_openissuescollection.Add(), this);
                // As in Item, the recorded delegate repeats the collection call, which here is Add
                // itself.
                disposables.Add(new DisposeDecriptor
                {
                    BaseObject = wrapper,
                    GetOriginSAPValueMethod = () => pm_openissuescollection.Add(),
                    NameMethod = "Add"
                });
                this.Execute(this.OriginalSapObject, "Add");
                return wrapper;
            }
        }
        public void ToXMLFile(string bstrFileName)
        {
            {
                pm_openissuescollection.ToXMLFile(bstrFileName);
                this.Execute(this.OriginalSapObject, "ToXMLFile");
            }
        }
        public string ToXMLString()
        {
            {
                // Unlike Item, Add and ToXMLFile, the XML string and schema members return the COM
                // result directly without calling Execute.
                string result = pm_openissuescollection.ToXMLString();
                return result;
            }
        }
        public string GetXMLSchema()
        {
            {
                string result = pm_openissuescollection.GetXMLSchema();
                return result;
            }
        }
        public override void DisposeImp()
        {
            {
                // Released through OriginalSapObject, then nulled through its private setter, so
                // later calls such as Count meet a null field.
                Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
                this.OriginalSapObject = null;
            }
        }
        public override object GetOriginalSapObject()
        {
            {
                object result = (SAPbobsCOM.PM_OpenIssuesCollection)pm_openissuescollection;
                return result;
            }
        }
        public override void SetOriginalSapObject(object newObject)
        {
            {
                // The cast throws InvalidCastException for any other type; the previously held
                // object is not released here.
                pm_openissuescollection = (SAPbobsCOM.PM_OpenIssuesCollection)newObject;
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
