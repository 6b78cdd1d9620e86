/*
 * Wraps an SAPbobsCOM PeriodCategoryParamsCollection COM object behind the CylaLia.BaseLayer.DI
 * interface and forwards each call to it. Item and Add wrap the returned element through
 * Wrapper.GetWrapper with this wrapper as parent. They record the wrapper in disposables, together
 * with a lambda that can get the raw value again, and then call Execute with the member name. The
 * held COM reference is shared by every member: DisposeImp releases and clears it, and
 * Get/SetOriginalSapObject read and replace it.
 */
using System;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.PeriodCategoryParamsCollection))]
    internal class PeriodCategoryParamsCollectionSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.PeriodCategoryParamsCollection
    {

        /// <summary>
        /// The single COM reference every member forwards to; the constructor or
        /// SetOriginalSapObject sets it and DisposeImp clears it.
        /// </summary>
        private SAPbobsCOM.PeriodCategoryParamsCollection periodcategoryparamscollection;
        private string token;
        public SAPbobsCOM.PeriodCategoryParamsCollection OriginalSapObject
        {
            get
            {
                return this.periodcategoryparamscollection;
            }
            private set
            {
                periodcategoryparamscollection = value;
            }
        }

        public PeriodCategoryParamsCollectionSap(SAPbobsCOM.PeriodCategoryParamsCollection __periodcategoryparamscollection)
        {
            this.periodcategoryparamscollection = __periodcategoryparamscollection;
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
                return periodcategoryparamscollection.Count;

            }
        }
        public CylaLia.BaseLayer.DI.PeriodCategoryParams Item(object vtIndex)
        {

            // Each call builds a new wrapper, even for an index requested before.
            object result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PeriodCategoryParams>(periodcategoryparamscollection.Item(vtIndex), this);
            disposables.Add(new BaseCom.DisposeDecriptor
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => { return periodcategoryparamscollection.Item(vtIndex); },
                NameMethod = "Item"
            });
            // Runs only after the descriptor is registered, passing the raw collection and the
            // member name.
            Execute(this.OriginalSapObject, "Item");

            return (CylaLia.BaseLayer.DI.PeriodCategoryParams)result;
        }
        public CylaLia.BaseLayer.DI.PeriodCategoryParams Add()
        {

            // The new element is wrapped with this wrapper as its parent, just as in Item.
            object result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PeriodCategoryParams>(periodcategoryparamscollection.Add(), this);
            disposables.Add(new BaseCom.DisposeDecriptor
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => { return periodcategoryparamscollection.Add(); },
                NameMethod = "Add"
            });
            Execute(this.OriginalSapObject, "Add");

            return (CylaLia.BaseLayer.DI.PeriodCategoryParams)result;
        }
        public void ToXMLFile(string bstrFileName)
        {

            periodcategoryparamscollection.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");

        }
        public string ToXMLString()
        {

            var result = periodcategoryparamscollection.ToXMLString();

            return result;
        }
        public string GetXMLSchema()
        {

            var result = periodcategoryparamscollection.GetXMLSchema();

            return result;
        }


        public override void DisposeImp()
        {
            // The release gets the live reference before it is nulled; after this, Count or Item
            // would throw a NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            var result = this.periodcategoryparamscollection;
            return result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type; the previous reference is
            // replaced without being released here.
            this.periodcategoryparamscollection = (SAPbobsCOM.PeriodCategoryParamsCollection)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Any foreach over this wrapper throws, so callers must iterate with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
