/*
 * Wraps a COM transaction-code-parameter collection behind the library's own interface. Item and
 * Add each wrap the COM result through the wrapper factory. They record it in the inherited
 * disposables list with a delegate that can fetch the underlying value again, then call Execute
 * with the method name. DisposeImp releases the COM object and clears the field, so the wrapper
 * should not be used after disposal.
 */
using System;
using System.Runtime.CompilerServices;

using CylaLia.BaseLayer.DI;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TransactionCodeParamsCollection))]
    internal class TransactionCodeParamsCollectionSap : BaseCOMBridge, TransactionCodeParamsCollection, CylaLia.BaseLayer.IBaseSap
    {

        #region Variables

        /// <summary>
        /// The wrapped COM collection; every member reads it directly, and only DisposeImp and
        /// SetOriginalSapObject replace it.
        /// </summary>
        SAPbobsCOM.TransactionCodeParamsCollection transactioncodeparamscollection;

        public SAPbobsCOM.TransactionCodeParamsCollection OriginalSapObject
        {
            get { return this.transactioncodeparamscollection; }
            // Private so that only this class, through DisposeImp, can clear the reference.
            private set
            {

                this.transactioncodeparamscollection = value;

            }
        }

        public TransactionCodeParamsCollectionSap(SAPbobsCOM.TransactionCodeParamsCollection __transactioncodeparamscollection)
        {
            this.transactioncodeparamscollection = __transactioncodeparamscollection;
        }

        #endregion

        #region Constructors

        #endregion

        #region Properties

        /// <summary>
        /// Stored and returned as given; nothing in this class reads it.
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
            // Read live from the COM object on each access, not cached.
            get { return transactioncodeparamscollection.Count; }
        }

        #endregion

        #region Methods
        public TransactionCodeParams Item(object vtIndex)
        {
            dynamic c;
            // vtIndex is passed unchanged to the COM collection, so its accepted forms are
            // whatever that collection accepts.
            c = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TransactionCodeParams>(transactioncodeparamscollection.Item(vtIndex), this);
            // The delegate repeats the same Item call with the same index, so the underlying value
            // can be obtained again later from this record.
            disposables.Add(new DisposeDecriptor() { BaseObject = c, GetOriginSAPValueMethod = () => { return this.transactioncodeparamscollection.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return c;
        }


        public TransactionCodeParams Add()
        {
            dynamic c;
            c = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TransactionCodeParams>(transactioncodeparamscollection.Add(), this);
            // The delegate calls Add on the collection each time it is invoked.
            disposables.Add(new DisposeDecriptor() { BaseObject = c, GetOriginSAPValueMethod = () => { return this.transactioncodeparamscollection.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return c;
        }

        public void ToXMLFile(string bstrFileName)
        {
            transactioncodeparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile, this returns the COM result without calling Execute.
            string r = transactioncodeparamscollection.ToXMLString();
            return r;
        }

        public string GetXMLSchema()
        {
            string r = transactioncodeparamscollection.GetXMLSchema();
            return r;
        }
        #endregion


        public override void DisposeImp()
        {
            // The COM reference is released before the field is nulled.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }


        public override object GetOriginalSapObject()
        {
            return this.transactioncodeparamscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException when newObject is of another type.
            this.transactioncodeparamscollection = (SAPbobsCOM.TransactionCodeParamsCollection)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
