/*
 * Wraps a SAPbobsCOM.BankStatements COM collection behind the BaseLayer.DI.BankStatements
 * interface and forwards each call to the held COM object. Item and Add wrap the returned element
 * and register it in the inherited disposables list, together with a lambda that repeats the same
 * COM call. They then pass the held object and the method name to Execute. ToXMLString and
 * GetXMLSchema only forward the call. DisposeImp releases the held COM object and clears the
 * reference.
 */
namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(global::SAPbobsCOM.BankStatements))]
    internal partial class BankStatementsSap : BaseCom.BaseCOMBridge, BaseLayer.DI.BankStatements
    {
        private global::SAPbobsCOM.BankStatements bankstatements;
        private string token;

        public global::SAPbobsCOM.BankStatements OriginalSapObject
        {
            get
            {
                return this.bankstatements;
            }
            private set
            {
                this.bankstatements = value;
            }
        }

        public BankStatementsSap(global::SAPbobsCOM.BankStatements __bankstatements)
        {
            this.bankstatements = __bankstatements;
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
                return this.bankstatements.Count;
            }
        }

        /// <summary>
        /// The lambda captures vtIndex and reads the field when it runs. This lets the same element
        /// be fetched again from whatever COM object is current, including one set through
        /// SetOriginalSapObject.
        /// </summary>
        public BaseLayer.DI.BankStatement Item(object vtIndex)
        {
            object result = Wrapper.Wrapper.GetWrapper(this.bankstatements.Item(vtIndex), this);
            this.disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = (() =>
                {
                    return this.bankstatements.Item(vtIndex);
                }),
                NameMethod = "Item"
            });
            this.Execute(this.OriginalSapObject, "Item");
            BaseLayer.DI.BankStatement vtValue = (BaseLayer.DI.BankStatement)result;
            return vtValue;
        }

        public BaseLayer.DI.BankStatement Add()
        {
            var vtValue = Wrapper.Wrapper.GetWrapper(this.bankstatements.Add(), this);
            this.disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = vtValue,
                GetOriginSAPValueMethod = (() =>
                {
                    // Unlike the Item lambda, running this one calls Add on the COM collection
                    // again rather than fetching the element already returned.
                    return this.bankstatements.Add();
                }),
                NameMethod = "Add"
            });
            this.Execute(this.OriginalSapObject, "Add");
            BaseLayer.DI.BankStatement result = (BaseLayer.DI.BankStatement)vtValue;
            return result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.bankstatements.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string result = this.bankstatements.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            string result = this.bankstatements.GetXMLSchema();
            return result;
        }

        public override void DisposeImp()
        {
            // The COM object is released first; the private setter then clears the same field that
            // every other member reads.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            object result = this.bankstatements;
            return result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Null passes through the cast, while an object of another type throws
            // InvalidCastException.
            this.bankstatements = (global::SAPbobsCOM.BankStatements)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Elements can be reached only through Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
