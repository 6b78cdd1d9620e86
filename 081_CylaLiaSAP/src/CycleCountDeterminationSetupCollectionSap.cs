/*
 * Wraps an SAPbobsCOM cycle-count determination setup collection behind the base layer's interface
 * by forwarding each call to the held COM object. Item and Add wrap the returned COM element with
 * Wrapper.GetWrapper, passing this instance as parent. Each then records a descriptor in the
 * inherited disposables list and calls Execute with the method name. SetOriginalSapObject can
 * replace the held object, and DisposeImp releases it.
 */
namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CycleCountDeterminationSetupCollection))]
    internal partial class CycleCountDeterminationSetupCollectionSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.CycleCountDeterminationSetupCollection, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Every member reads this field directly, so once DisposeImp has nulled it, calls such as
        /// Count or Item throw NullReferenceException.
        /// </summary>
        private SAPbobsCOM.CycleCountDeterminationSetupCollection cyclecountdeterminationsetupcollection;

        /// <summary>
        /// Only stored and returned through Token; nothing in this class reads it.
        /// </summary>
        private string token;

        public SAPbobsCOM.CycleCountDeterminationSetupCollection OriginalSapObject
        {
            get
            {
                return this.cyclecountdeterminationsetupcollection;
            }

            private set
            {
                this.cyclecountdeterminationsetupcollection = value;
            }
        }

        public CycleCountDeterminationSetupCollectionSap(SAPbobsCOM.CycleCountDeterminationSetupCollection __cyclecountdeterminationsetupcollection)
        {
            this.cyclecountdeterminationsetupcollection = __cyclecountdeterminationsetupcollection;
        }

        public string Token
        {
            set
            {
                this.token = value;
            }

            get
            {
                return this.token;
            }
        }

        public System.Int32 Count
        {
            get
            {
                return this.cyclecountdeterminationsetupcollection.Count;
            }
        }

        /// <summary>
        /// The descriptor's lambda captures vtIndex, so invoking it reads the element at that same
        /// index again instead of holding the one wrapped here.
        /// </summary>
        public CylaLia.BaseLayer.DI.CycleCountDeterminationSetup Item(object vtIndex)
        {
            dynamic result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CycleCountDeterminationSetup>(this.cyclecountdeterminationsetupcollection.Item(vtIndex), this);
            disposables.Add(new BaseCom.DisposeDecriptor
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => this.cyclecountdeterminationsetupcollection.Item(vtIndex),
                NameMethod = "Item"
            });
            Execute(this.OriginalSapObject, "Item");
            CylaLia.BaseLayer.DI.CycleCountDeterminationSetup __item = result;
            return __item;
        }

        /// <summary>
        /// The recorded lambda calls Add on the collection itself, so each invocation of
        /// GetOriginSAPValueMethod creates another element rather than returning this one.
        /// </summary>
        public CylaLia.BaseLayer.DI.CycleCountDeterminationSetup Add()
        {
            dynamic result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CycleCountDeterminationSetup>(this.cyclecountdeterminationsetupcollection.Add(), this);
            disposables.Add(new BaseCom.DisposeDecriptor
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => this.cyclecountdeterminationsetupcollection.Add(),
                NameMethod = "Add"
            });
            Execute(this.OriginalSapObject, "Add");
            CylaLia.BaseLayer.DI.CycleCountDeterminationSetup __add = result;
            return __add;
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.cyclecountdeterminationsetupcollection.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, this and GetXMLSchema return the COM result without calling Execute.
        /// </summary>
        public System.String ToXMLString()
        {
            System.String __toXMLString = this.cyclecountdeterminationsetupcollection.ToXMLString();
            return __toXMLString;
        }

        public System.String GetXMLSchema()
        {
            System.String __getXMLSchema = this.cyclecountdeterminationsetupcollection.GetXMLSchema();
            return __getXMLSchema;
        }

        /// <summary>
        /// After release the property is null, so GetOriginalSapObject returns null from then on.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override System.Object GetOriginalSapObject()
        {
            System.Object __getOriginalSapObject = this.cyclecountdeterminationsetupcollection;
            return __getOriginalSapObject;
        }

        public override void SetOriginalSapObject(System.Object newObject)
        {
            // The dynamic cast converts at run time, so an object of another type fails here with
            // a binder exception rather than at compile time.
            this.cyclecountdeterminationsetupcollection = (dynamic)newObject;
        }

        /// <summary>
        /// A foreach over this wrapper throws NotSupportedException, so iteration has to go through
        /// Count and Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
