/*
 * Wraps an SAP Business One DI API DocumentPackageItems COM object and forwards each property and
 * line operation straight to it. The user-fields wrapper is built on first access and recorded in
 * the inherited disposables collection, together with a callback that re-reads the live COM
 * property. Add, Delete and SetCurrentLine call the COM method first, then pass the object and
 * method name to Execute. DisposeImp releases the COM object and nulls the reference, so the
 * forwarding members should not be used after it.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(DocumentPackageItems))]
    internal class DocumentPackageItemsSap : BaseCOMBridge, BaseLayer.DI.DocumentPackageItems
    {
        private DocumentPackageItems documentpackageitems;
        private string token;
        private CylaLia.BaseLayer.DI.UserFields userfields;

        public DocumentPackageItems OriginalSapObject
        {
            get => this.documentpackageitems;
            private set => this.documentpackageitems = value;
        }

        public DocumentPackageItemsSap(DocumentPackageItems
          __documentpackageitems)
        {
            this.OriginalSapObject = __documentpackageitems;
        }

        public string Token
        {
            get => this.token;
            set => this.token = value;
        }

        public BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The null check caches the wrapper, so repeated reads return the same instance
                // and register only one disposal descriptor.
                if (this.userfields == null)
                {
                    this.userfields = (dynamic)Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(this.documentpackageitems.UserFields, this);
                    // The descriptor keeps the wrapper, the property name and a lambda that
                    // fetches the current COM UserFields value on demand.
                    this.disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = (object)userfields,
                        GetOriginSAPValueMethod = new Func<object>(() => documentpackageitems.UserFields),
                        NameProperty = "UserFields"
                    });
                }
                return this.userfields;
            }
        }

        public int Count => this.documentpackageitems.Count;

        public string ItemCode
        {
            get => this.documentpackageitems.ItemCode;
            set => this.documentpackageitems.ItemCode = value;
        }

        public double Quantity
        {
            get => this.documentpackageitems.Quantity;
            set => this.documentpackageitems.Quantity = value;
        }

        public int UoMEntry
        {
            get => this.documentpackageitems.UoMEntry;
            set => this.documentpackageitems.UoMEntry = value;
        }

        public string MeasureUnit => this.documentpackageitems.MeasureUnit;

        public double UnitsOfMeasurement
        {
            get => this.documentpackageitems.UnitsOfMeasurement;
            set => this.documentpackageitems.UnitsOfMeasurement = value;
        }

        public void Add()
        {
            this.documentpackageitems.Add();
            // Execute runs only after the COM call returns, receiving the wrapped object and the
            // operation's name.
            this.Execute(this.OriginalSapObject, "Add");
        }

        public void Delete()
        {
            this.documentpackageitems.Delete();
            this.Execute(this.OriginalSapObject, "Delete");
        }

        public void SetCurrentLine(int LineNum)
        {
            // The selected line is the one that ItemCode, Quantity and the other properties then
            // read and write.
            this.documentpackageitems.SetCurrentLine(LineNum);
            this.Execute(this.OriginalSapObject, "SetCurrentLine");
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = (DocumentPackageItems)null;
        }

        public override object GetOriginalSapObject() => (object)this.documentpackageitems;

        /// <summary>
        /// The dynamic conversion is checked only at runtime, so an object of the wrong type throws
        /// here rather than at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => this.documentpackageitems = (dynamic)newObject;
    }
}
