/*
 * Wraps a SAPbobsCOM depreciation level collection COM object behind the library's
 * DepreciationLevelCollection interface. Item and Add wrap the returned COM level through
 * Wrapper.GetWrapper, with this collection as parent. Each wrapper is recorded with a delegate
 * that can fetch the raw value again, and then Execute is called with the member name. Count and
 * the XML methods pass straight through to the COM object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DepreciationLevelCollection))]
    internal class DepreciationLevelCollectionSap : BaseCOMBridge, DepreciationLevelCollection, IBaseSap
    {
        /// <summary>
        /// The COM object behind every member; SetOriginalSapObject can replace it and DisposeImp
        /// clears it.
        /// </summary>
        private SAPbobsCOM.DepreciationLevelCollection depreciationlevelcollection;

        /// <summary>
        /// Hides the base member of the same name with a typed view of the field; the private
        /// setter lets DisposeImp null it.
        /// </summary>
        public new SAPbobsCOM.DepreciationLevelCollection OriginalSapObject
        {
            get => depreciationlevelcollection;
            private set => depreciationlevelcollection = value;
        }

        public DepreciationLevelCollectionSap(SAPbobsCOM.DepreciationLevelCollection __depreciationlevelcollection)
        {
            depreciationlevelcollection = __depreciationlevelcollection;
        }

        private string token;

        public string Token
        {
            get => token;

            set => token = value;
        }


        public int Count => depreciationlevelcollection.Count;

        public DepreciationLevel Item(object vtIndex)
        {
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DepreciationLevel>(depreciationlevelcollection.Item(vtIndex), this);
            // The descriptor's delegate captures vtIndex, so calling it later asks the COM
            // collection for the same index again.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = () => depreciationlevelcollection.Item(vtIndex),
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return wrapper;
        }




        public DepreciationLevel Add()
        {
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DepreciationLevel>(depreciationlevelcollection.Add(), this);
            // Here the delegate invokes Add on the COM collection each time it is called.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = () => depreciationlevelcollection.Add(),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return wrapper;
        }

        public void ToXMLFile(string bstrFileName)
        {
            depreciationlevelcollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return depreciationlevelcollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return depreciationlevelcollection.GetXMLSchema();
        }

        
        public override void DisposeImp()
        {
            // After this the field is null, so Count, Item, Add and the XML methods would throw
            // NullReferenceException.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return depreciationlevelcollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion to the COM type is bound only at run time, so a wrong type
            // fails here rather than at compile time.
            depreciationlevelcollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
