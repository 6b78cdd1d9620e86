/*
 * Wraps a SAP Business One COM unit-of-measure group definition collection behind the CylaLia
 * interface, forwarding each call to the held COM object. Item and Add return child wrappers built
 * with this bridge as parent. They also record, in the inherited disposables list, a descriptor
 * whose callback repeats the same COM call to reach the raw child again. Mutating and
 * child-returning calls then pass their method name to Execute, but the two XML-string getters do
 * not.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.UoMGroupDefinitionCollection))]
    class UoMGroupDefinitionCollectionSap : BaseCOMBridge, UoMGroupDefinitionCollection
    {
        private SAPbobsCOM.UoMGroupDefinitionCollection uomgroupdefinitioncollection;
        public SAPbobsCOM.UoMGroupDefinitionCollection OriginalSapObject { get => uomgroupdefinitioncollection; private set => uomgroupdefinitioncollection = value; }

        public UoMGroupDefinitionCollectionSap(SAPbobsCOM.UoMGroupDefinitionCollection __uomgroupdefinitioncollection)
        {
            this.uomgroupdefinitioncollection = __uomgroupdefinitioncollection;
        }
        private string token;
        public string Token { get => token; set => token = value; }
        public int Count
        {
            get
            {
                return uomgroupdefinitioncollection.Count;
            }
        }
        public UoMGroupDefinition Item(object vtIndex)
        {
            // The same vtIndex is captured by the descriptor's callback, so that callback repeats
            // this exact lookup on the COM collection.
            var __UoMGroupDefinition = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UoMGroupDefinition>(uomgroupdefinitioncollection.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = __UoMGroupDefinition,
                GetOriginSAPValueMethod = () =>
                {
                    return uomgroupdefinitioncollection.Item(vtIndex);
                },
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return __UoMGroupDefinition;
        }
        public UoMGroupDefinition Add()
        {
            // Each time the descriptor's callback below runs, it invokes the COM Add method
            // itself.
            var __UoMGroupDefinition = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UoMGroupDefinition>(uomgroupdefinitioncollection.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = __UoMGroupDefinition,
                GetOriginSAPValueMethod = () =>
                {
                    return uomgroupdefinitioncollection.Add();
                },
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return __UoMGroupDefinition;
        }
        public void ToXMLFile(string bstrFileName)
        {
            uomgroupdefinitioncollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            var __String = uomgroupdefinitioncollection.ToXMLString();
            return __String;
        }
        public string GetXMLSchema()
        {
            var __String = uomgroupdefinitioncollection.GetXMLSchema();
            return __String;
        }
        public void Remove(object vtIndex)
        {
            uomgroupdefinitioncollection.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }
        public override void DisposeImp()
        {
            // Once released, the field is null, so Count, Item and the other forwarding members
            // cannot be used until SetOriginalSapObject supplies a new object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return uomgroupdefinitioncollection;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so an object of another type
            // fails here rather than at compile time.
            uomgroupdefinitioncollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumerating this wrapper, for example with foreach, throws, so callers walk the
            // entries with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
