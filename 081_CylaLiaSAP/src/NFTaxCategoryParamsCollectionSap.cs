/*
 * Wraps an SAP Business One DI API NFTaxCategoryParamsCollection COM object behind the
 * NFTaxCategoryParamsCollection interface, forwarding each call to the single COM reference it
 * holds. Item and Add wrap the returned row through Wrapper.GetWrapper with this collection as
 * parent, then record it in the inherited disposables list along with a delegate that calls the
 * same COM method again. Item, Add and ToXMLFile then pass the method name to the inherited
 * Execute, while the XML getters return the COM result directly. DisposeImp releases the COM
 * reference and clears it, so the forwarding members can't be used afterwards.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    using PostSharp.Extensibility;
    using PostSharp.Patterns.Diagnostics;


    [LogException(AttributeReplace = true)]
    [Log(AttributeExclude = true)]
    [Wraps(WrapperType = typeof(SAPbobsCOM.NFTaxCategoryParamsCollection))]
    class NFTaxCategoryParamsCollectionSap : BaseCOMBridge, NFTaxCategoryParamsCollection
     
    {
        /// <summary>
        /// Every member forwards to this reference; it is set by the constructor or
        /// SetOriginalSapObject, and is null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.NFTaxCategoryParamsCollection nftaxcategoryparamscollection;

        [Log(AttributeTargetMemberAttributes = MulticastAttributes.Protected | MulticastAttributes.Instance)]
        public SAPbobsCOM.NFTaxCategoryParamsCollection OriginalSapObject
        {
            get
            {
                return nftaxcategoryparamscollection;
            }

            private set
            {
                nftaxcategoryparamscollection = value;
                return;
            }
        }

        [Log(AttributeTargetMemberAttributes = MulticastAttributes.Public | MulticastAttributes.Constructor)]
        public NFTaxCategoryParamsCollectionSap(SAPbobsCOM.NFTaxCategoryParamsCollection __nftaxcategoryparamscollection)
        {
            // Stored without a null check, so a null argument only fails, with a
            // NullReferenceException, on the first forwarded call.
            nftaxcategoryparamscollection = __nftaxcategoryparamscollection;
            return;
        }

        /// <summary>
        /// Only stored and returned through Token; no other member of this class reads it.
        /// </summary>
        private string _Token;

        [Log(AttributeTargetMemberAttributes = MulticastAttributes.Public | MulticastAttributes.Instance)]
        public string Token
        {
            set
            {
                _Token = value;
                return;
            }

            get
            {
                return _Token;
            }
        }

        [Log(AttributeTargetMemberAttributes = MulticastAttributes.Public | MulticastAttributes.Instance)]
        public int Count
        {
            get
            {
                // Read from the COM object on each call, not cached, so it reflects rows added
                // through Add.
                return nftaxcategoryparamscollection.Count;
            }
        }

        [Log(AttributeTargetMemberAttributes = MulticastAttributes.Public | MulticastAttributes.Instance)]
        public NFTaxCategoryParams Item(Object vtIndex)
        {
            dynamic result;
            // The row is wrapped with this collection as its parent before it is recorded or
            // returned.
            result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.NFTaxCategoryParams>(nftaxcategoryparamscollection.Item(vtIndex), this);
            // The lambda below captures this copy, so the delegate fetches the item at the same
            // index later.
            object vtIndex0 = vtIndex;
            // The descriptor pairs the wrapper with a way to fetch its COM value again, under the
            // method name "Item".
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return nftaxcategoryparamscollection.Item(vtIndex0); }, NameMethod = "Item" });

            // Runs only after the wrapper has been built and recorded.
            Execute(OriginalSapObject, "Item");
            return result;
        }

        [Log(AttributeTargetMemberAttributes = MulticastAttributes.Public | MulticastAttributes.Instance)]
        public NFTaxCategoryParams Add()
        {
            dynamic result; 
            result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.NFTaxCategoryParams>(nftaxcategoryparamscollection.Add(), this);
            // This delegate calls Add on the collection each time it runs, rather than returning
            // the row created just above.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return nftaxcategoryparamscollection.Add(); }, NameMethod = "Add" });

            Execute(OriginalSapObject, "Add");
            return result;
        }

        [Log(AttributeTargetMemberAttributes = MulticastAttributes.Public | MulticastAttributes.Instance)]
        public void ToXMLFile(string bstrFileName)
        {
            // The COM object writes the file itself before Execute is called.
            nftaxcategoryparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");

            return;
        }

        [Log(AttributeTargetMemberAttributes = MulticastAttributes.Public | MulticastAttributes.Instance)]
        public override void DisposeImp()
        {
            // The COM object is released before the field is cleared, so every later forwarded
            // call meets a null reference.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

            return;
        }

        [Log(AttributeTargetMemberAttributes = MulticastAttributes.Public | MulticastAttributes.Instance)]
        public string ToXMLString()
        {
            string result;
            // Unlike Item, Add and ToXMLFile, this doesn't go through Execute.
            result = nftaxcategoryparamscollection.ToXMLString();
            return result;
        }

        [Log(AttributeTargetMemberAttributes = MulticastAttributes.Public | MulticastAttributes.Instance)]
        public string GetXMLSchema()
        {
            string result;
            result = nftaxcategoryparamscollection.GetXMLSchema();
            return result;
        }

        [Log(AttributeTargetMemberAttributes = MulticastAttributes.Public | MulticastAttributes.Instance)]
        public override object GetOriginalSapObject()
        {
            object result; ;
            result = nftaxcategoryparamscollection;
            return result;
        }

        [Log(AttributeTargetMemberAttributes = MulticastAttributes.Public | MulticastAttributes.Instance)]
        public override void SetOriginalSapObject(object newObject)
        {
            // Assigning through dynamic defers the conversion to the COM interface until run time.
            nftaxcategoryparamscollection = (dynamic)newObject;
            return;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws here; callers walk the rows with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
