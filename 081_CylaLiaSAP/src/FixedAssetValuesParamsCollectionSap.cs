/*
 * Wraps an SAPbobsCOM fixed-asset-values parameter collection and passes each member through to
 * the held COM object. Item and Add wrap the returned element with Wrapper.GetWrapper, passing
 * this bridge as parent, and add a descriptor to the inherited disposables list before calling
 * Execute with the member name. ToXMLString and GetXMLSchema return the COM result without calling
 * Execute. After DisposeImp releases the COM object and clears the field, any member that reads
 * the field throws a NullReferenceException.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.FixedAssetValuesParamsCollection))]
    internal class FixedAssetValuesParamsCollectionSap : BaseCOMBridge, FixedAssetValuesParamsCollection
    {
        /// <summary>
        /// Set by the constructor and SetOriginalSapObject, and cleared by DisposeImp; every
        /// forwarding member reads it directly.
        /// </summary>
        private SAPbobsCOM.FixedAssetValuesParamsCollection fixedassetvaluesparamscollection;
        private string token;

        [Log]
        public SAPbobsCOM.FixedAssetValuesParamsCollection OriginalSapObject
        {
            get => this.fixedassetvaluesparamscollection;
            private set
            {
                this.fixedassetvaluesparamscollection = value;
            }
        }

        [Log]
        public FixedAssetValuesParamsCollectionSap(SAPbobsCOM.FixedAssetValuesParamsCollection __fixedassetvaluesparamscollection) 
        {
            this.fixedassetvaluesparamscollection = __fixedassetvaluesparamscollection;
		}

        [Log]
        public string Token
        {
            get
            { return this.token; }
            set
            { this.token = value; }
        }

        [Log]
        public int Count
        {
            get
            {
                return this.fixedassetvaluesparamscollection.Count;
            }
        }

        [Log]
        public FixedAssetValues Item(object vtIndex)
        {
			// The lambda below captures vtIndex and reads the field when it runs, so after
			// SetOriginalSapObject it fetches the element from the new COM object.
			var __functionReturnValue = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.FixedAssetValues>(this.fixedassetvaluesparamscollection.Item(vtIndex), this);
            this.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = __functionReturnValue,
                GetOriginSAPValueMethod = () => this.fixedassetvaluesparamscollection.Item(vtIndex),
                NameMethod = "Item"
            });
			this.Execute(this.OriginalSapObject, "Item");
			return __functionReturnValue;
		}

        [Log]
        public FixedAssetValues Add()
        {
			// The recorded lambda runs Add again when invoked, so it appends another element
			// instead of returning this one.
			var __functionReturnValue = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.FixedAssetValues>(this.fixedassetvaluesparamscollection.Add(), this);
            this.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = __functionReturnValue,
                GetOriginSAPValueMethod = () => this.fixedassetvaluesparamscollection.Add(),
                NameMethod = "Add"
            });
			this.Execute(this.OriginalSapObject, "Add");
			return __functionReturnValue;
		}

        [Log]
        public void ToXMLFile(string bstrFileName)
        {
            this.fixedassetvaluesparamscollection.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        [Log]
        public string ToXMLString()
        {
			var __functionReturnValue = this.fixedassetvaluesparamscollection.ToXMLString();
			return __functionReturnValue;
		}

        [Log]
        public string GetXMLSchema()
        {
			var __functionReturnValue = this.fixedassetvaluesparamscollection.GetXMLSchema();
			return __functionReturnValue;
		}

        [Log]
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Goes through the private setter, so both the property and GetOriginalSapObject
            // return null afterwards.
            this.OriginalSapObject = null;
        }

        [Log]
        public override object GetOriginalSapObject()
        {
			var __functionReturnValue = this.fixedassetvaluesparamscollection;
			return __functionReturnValue;
		}

        [Log]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time: an object of another type throws
            // a binder exception, while null is accepted.
            this.fixedassetvaluesparamscollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is unsupported; callers read elements through Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
