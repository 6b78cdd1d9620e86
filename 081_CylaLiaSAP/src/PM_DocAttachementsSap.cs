/*
 * Wraps an SAP Business One COM attachments collection and forwards each member to the raw COM
 * object it holds. Item and Add wrap the returned COM item with this object as its owner. They log
 * it in the inherited disposables list together with a lambda that can fetch the raw value again,
 * then call Execute with the method name. DisposeImp releases the COM object when the wrapper is
 * torn down.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(global::SAPbobsCOM.PM_DocAttachements))]
    internal class PM_DocAttachementsSap : BaseCOMBridge, PM_DocAttachements
    {
        private global::SAPbobsCOM.PM_DocAttachements pm_docattachements;
        private string token;

        public global::SAPbobsCOM.PM_DocAttachements OriginalSapObject
            {
            get { return pm_docattachements; }
            private set { pm_docattachements = value; }
            }

        public PM_DocAttachementsSap(global::SAPbobsCOM.PM_DocAttachements __pm_docattachements)
            {
            pm_docattachements = __pm_docattachements;
            }


        public string Token
            {
            get { return token; }
            set { token = value; }
            }


        public int Count
            {
            get { return pm_docattachements.Count; }
            }


        public PM_DocAttachement Item(object vtIndex)
            {
            // Passing this to GetWrapper makes the collection wrapper the owner of the returned
            // item wrapper.
            var returnValue = Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.PM_DocAttachement>(pm_docattachements.Item(vtIndex), this);
            // The descriptor keeps a lambda that calls Item with the same vtIndex again, so the
            // raw COM item can be looked up anew rather than kept from this call.
            disposables.Add(new DisposeDecriptor
                {
                BaseObject = returnValue,
                GetOriginSAPValueMethod = () => pm_docattachements.Item(vtIndex),
                NameMethod = "Item"
                });
            Execute(OriginalSapObject, "Item");
            return returnValue;
            }


        public PM_DocAttachement Add()
            {
            var returnValue = Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.PM_DocAttachement>(pm_docattachements.Add(), this);
            // Recorded the same way as in Item, with the lambda calling Add on the collection.
            disposables.Add(new DisposeDecriptor
                {
                BaseObject = returnValue,
                GetOriginSAPValueMethod = () => pm_docattachements.Add(),
                NameMethod = "Add"
                });
            Execute(OriginalSapObject, "Add");
            return returnValue;
            }


        public void ToXMLFile(string bstrFileName)
            {
            pm_docattachements.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
            }


        /// <summary>
        /// Unlike ToXMLFile, this method and GetXMLSchema return directly without calling Execute.
        /// </summary>
        public string ToXMLString()
            {
            return pm_docattachements.ToXMLString();
            }


        public string GetXMLSchema()
            {
            return pm_docattachements.GetXMLSchema();
            }


        public override void DisposeImp()
            {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Members called after this dereference a null field.
            OriginalSapObject = null;
            }


        public override object GetOriginalSapObject()
            {
            return pm_docattachements;
            }


        public override void SetOriginalSapObject(object newObject)
            {
            // The dynamic cast defers the type check to run time, so an object of another type
            // throws there instead of at compile time.
            pm_docattachements = (dynamic)newObject;
            }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not offered; callers index with Item up to Count.
            throw new System.NotSupportedException();
        }
        }
    }
