using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CreditLines))]
    [Log(AttributeTargetMemberAttributes = MulticastAttributes.Public)]
    partial class CreditLinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CreditLines
    {
        private SAPbobsCOM.CreditLines creditlines;

        new public SAPbobsCOM.CreditLines OriginalSapObject
        {
            get
            {
                return creditlines;
            }

            private set
            {
                creditlines = value;
            }
        }

        private string token;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="__creditlines">base sap object</param>
        public CreditLinesSap(SAPbobsCOM.CreditLines __creditlines)
        {
            creditlines = __creditlines;
        }

        /// <summary>
        /// Token for connection between objects
        /// </summary>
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

        public int Count
        {
            get
            {
                return creditlines.Count;
            }
        }

        public CylaLia.BaseLayer.DI.CreditLine Item(object vtIndex)
        {
            CylaLia.BaseLayer.DI.CreditLine ret;
            // The wrapper is built from a first Item call; the stored lambda calls Item again with
            // the same index so the SAP value can be fetched anew, which holds only while that
            // index still selects the same line.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CreditLine>(creditlines.Item(vtIndex), this),
                GetOriginSAPValueMethod = () => { return creditlines.Item(vtIndex); },
                NameMethod = "Item"
            });
            // Execute is called with the wrapped collection, not the returned line, after the line
            // is registered in disposables.
            Execute(this.OriginalSapObject, "Item");
            return ret;
        }

        /// <summary>
        /// Get Function for the sap object that it's store into the link
        /// </summary>
        /// <returns>return sap object that it's store into the link</returns>
        public CylaLia.BaseLayer.DI.CreditLine Add()
        {
            CylaLia.BaseLayer.DI.CreditLine ret;
            // The stored lambda calls Add again, so each reuse appends another SAP line rather
            // than returning the one wrapped here.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CreditLine>(creditlines.Add(), this),
                GetOriginSAPValueMethod = () => { return creditlines.Add(); },
                NameMethod = "Add"
            });
            // Execute runs after the line is created and registered, so it sees the collection
            // with the new line already added.
            Execute(this.OriginalSapObject, "Add");
            return ret;
        }

        /// <summary>
        /// Function for export object to XML file.
        /// </summary>
        /// <param name="bstrFileName">FileName where file will be saved.</param>
        public void ToXMLFile(string bstrFileName)
        {
            creditlines.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Function for export object to XMLString.
        /// </summary>
        /// <returns>string XML of this object.</returns>
        public string ToXMLString()
        {
            // Unlike ToXMLFile, this read does not call Execute.
            string ret = creditlines.ToXMLString();
            return ret;
        }

        /// <summary>
        /// Function for return object XMLSchema
        /// </summary>
        /// <returns>string XMLSchema of Object</returns>
        public string GetXMLSchema()
        {
            string ret = creditlines.GetXMLSchema();

            return ret;
        }

        /// <summary>
        /// Function for release sap link and set object to null
        /// </summary>
        public override void DisposeImp()
        {
            // The COM object is released before the field is cleared, since once the field is null
            // the object can no longer be reached to release it.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.creditlines;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast lets any object be assigned; a value that is not a CreditLines
            // fails at run time, not at compile time.
            this.creditlines = (dynamic)newObject;
        }

        /// <summary>
        /// Enumeration is not supported; callers iterate with Count and Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
