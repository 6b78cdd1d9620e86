/*
 * Wraps an SAP Business One DiscountGroupLineCollection COM object behind the library's
 * DiscountGroupLineCollection interface and forwards each call to it. Item and Add wrap the
 * returned line in a wrapper tied to this bridge, record a descriptor that can fetch that line
 * again, then report the method name through Execute. DisposeImp releases the COM object and sets
 * it to null, so the wrapper must not be used afterwards.
 */
namespace CylaLia.SAP
{
    using System;
    using CylaLia.BaseLayer;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.Wrapper;
    [Wraps(WrapperType = typeof(SAPbobsCOM.DiscountGroupLineCollection))]
    class DiscountGroupLineCollectionSap : BaseCOMBridge, DiscountGroupLineCollection, IBaseSap
    {
        public SAPbobsCOM.DiscountGroupLineCollection OriginalSapObject { get; private set; }
        string token;

        public DiscountGroupLineCollectionSap(SAPbobsCOM.DiscountGroupLineCollection __discountgrouplinecollection)
        {
            OriginalSapObject = __discountgrouplinecollection;
        }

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
                return OriginalSapObject.Count;
            }
        }

        public DiscountGroupLine Item(object vtIndex)
        {
            var item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DiscountGroupLine>(OriginalSapObject.Item(vtIndex), this);
            // The lambda calls Item again with the same index and reads OriginalSapObject only
            // when it runs, so it uses whatever object SetOriginalSapObject stored last.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = item,
                GetOriginSAPValueMethod = () => OriginalSapObject.Item(vtIndex),
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return item;
        }

        public DiscountGroupLine Add()
        {
            var item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DiscountGroupLine>(OriginalSapObject.Add(), this);
            // When this lambda runs, it calls Add again on the current COM object instead of
            // returning the line created here.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = item,
                GetOriginSAPValueMethod = () => OriginalSapObject.Add(),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return item;

        }

        public void ToXMLFile(string bstrFileName)
        {
            OriginalSapObject.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");

        }

        /// <summary>
        /// Unlike ToXMLFile, this call makes no Execute call afterwards.
        /// </summary>
        public string ToXMLString()
        {
            var value = OriginalSapObject.ToXMLString();
            return value;
        }

        public string GetXMLSchema()
        {
            var value = OriginalSapObject.GetXMLSchema();
            return value;
        }

        public void Remove(object vtIndex)
        {
            OriginalSapObject.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }

        public override void DisposeImp()
        {
            // Setting the field to null after the release means GetOriginalSapObject returns null
            // from then on.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is any other type.
            OriginalSapObject = (SAPbobsCOM.DiscountGroupLineCollection)newObject;
        }

        /// <summary>
        /// Enumeration is not supported, so callers go through the lines with Count and Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
