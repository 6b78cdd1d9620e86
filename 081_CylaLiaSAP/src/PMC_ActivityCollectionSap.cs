/*
 * Wraps an SAP Business One COM activity collection behind the PMC_ActivityCollection interface
 * and forwards each call to the held COM object. Item and Add wrap the returned activity in a
 * child wrapper, record a dispose descriptor for it and then report the call through base.Execute.
 * The XML methods pass straight through, and only ToXMLFile is reported. DisposeImp releases the
 * COM object and clears the field.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PMC_ActivityCollection))]
    class PMC_ActivityCollectionSap : BaseCOMBridge, PMC_ActivityCollection
    {
        #region field
        private SAPbobsCOM.PMC_ActivityCollection pmc_activitycollection;

        #endregion
        #region property
        public SAPbobsCOM.PMC_ActivityCollection OriginalSapObject { get { return pmc_activitycollection; } private set { pmc_activitycollection = value; } }
        public PMC_ActivityCollectionSap(SAPbobsCOM.PMC_ActivityCollection __pmc_activitycollection)
        { OriginalSapObject = __pmc_activitycollection; }
        string token;
        public string Token { get { return token; } set { token = value; } }
        public int Count { get { return pmc_activitycollection.Count; } }

        #endregion
        #region method
        public PMC_ActivityData Item(object vtIndex)
        {
            // The child wrapper gets this object as its parent. The descriptor stores a lambda
            // that calls Item again with the same vtIndex, under the name "Item".
            var returnValue = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMC_ActivityData>(pmc_activitycollection.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = returnValue,
                GetOriginSAPValueMethod = () => { return pmc_activitycollection.Item(vtIndex); },
                NameMethod = "Item",
            });
            base.Execute(OriginalSapObject, "Item");

            return returnValue;
        }
        public PMC_ActivityData Add()
        {
            // Follows the same pattern as Item. Here the stored lambda calls Add on the collection
            // when it is invoked.
            var returnValue = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMC_ActivityData>(pmc_activitycollection.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = returnValue,
                GetOriginSAPValueMethod = () => { return pmc_activitycollection.Add(); },
                NameMethod = "Add",
            });
            base.Execute(OriginalSapObject, "Add");

            return returnValue;
        }
        public void ToXMLFile(string bstrFileName)
        {

            pmc_activitycollection.ToXMLFile(bstrFileName);
            base.Execute(OriginalSapObject, "ToXMLFile");

        }
        public string ToXMLString()
        {
            // Unlike ToXMLFile, this method and GetXMLSchema do not call base.Execute.
            var returnValue = pmc_activitycollection.ToXMLString();


            return returnValue;
        }
        public string GetXMLSchema()
        {
            var returnValue = pmc_activitycollection.GetXMLSchema();


            return returnValue;
        }
        #endregion
        public override void DisposeImp()
        {
            // The COM reference is released before the property is cleared, so the wrapper no
            // longer holds the object.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return pmc_activitycollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not a PMC_ActivityCollection,
            // and null passes through.
            this.pmc_activitycollection = (SAPbobsCOM.PMC_ActivityCollection)newObject;
        }


        /// <summary>
        /// Enumeration is not offered, so activities are reached through Count and Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
