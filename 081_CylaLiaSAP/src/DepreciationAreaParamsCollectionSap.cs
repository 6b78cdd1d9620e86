/*
 * Wraps an SAPbobsCOM DepreciationAreaParamsCollection behind the BaseLayer.DI interface and
 * forwards each call to the held COM object. Item and Add wrap each returned element through
 * Wrapper.GetWrapper, with this collection as parent. They then record a dispose descriptor and
 * call Execute with the member name. ToXMLFile also calls Execute, while ToXMLString and
 * GetXMLSchema only return the COM result. DisposeImp releases the COM object and clears the
 * reference, so the forwarding members must not be called after disposal.
 */
using Microsoft.VisualBasic;
using System;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.DepreciationAreaParamsCollection))]
    class DepreciationAreaParamsCollectionSap : BaseCom.BaseCOMBridge, BaseLayer.DI.DepreciationAreaParamsCollection
    {
        private SAPbobsCOM.DepreciationAreaParamsCollection depreciationareaparamscollection;
        public SAPbobsCOM.DepreciationAreaParamsCollection OriginalSapObject
        {

            get
            {
                return depreciationareaparamscollection;
            }
            private set
            {
                depreciationareaparamscollection = value;
            }
        }



        /// <summary>
        /// Held only for the Token property; nothing else in this class reads it.
        /// </summary>
        private string token;
        public DepreciationAreaParamsCollectionSap(SAPbobsCOM.DepreciationAreaParamsCollection __depreciationareaparamscollection)
        {
            depreciationareaparamscollection = __depreciationareaparamscollection;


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
                return depreciationareaparamscollection.Count;
            }
        }

        public BaseLayer.DI.DepreciationAreaParams Item(object vtIndex)
        {

            // The element is wrapped with this collection as its parent and typed dynamic, then
            // returned through the interface type.
            dynamic item = SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DepreciationAreaParams>(depreciationareaparamscollection.Item(vtIndex), this);
            // The descriptor's callback calls Item again with the same vtIndex, so it yields
            // whatever element sits at that index when it runs, not the wrapper created above.
            this.disposables.Add(new SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = item,
                GetOriginSAPValueMethod = () =>
                                           {
                                               return depreciationareaparamscollection.Item(vtIndex);
                                           },
                NameMethod = "Item"
            });
            this.Execute(OriginalSapObject, "Item");
            return item;

        }

        public BaseLayer.DI.DepreciationAreaParams Add()
        {

            dynamic added = SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DepreciationAreaParams>(depreciationareaparamscollection.Add(), this);
            // Each time this callback runs, it calls Add on the COM collection rather than
            // returning the element created above.
            this.disposables.Add(new SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = added,
                GetOriginSAPValueMethod = () =>
                                           {
                                               return depreciationareaparamscollection.Add();
                                           },
                NameMethod = "Add"
            });
            this.Execute(OriginalSapObject, "Add");
            return added;

        }

        public void ToXMLFile(string bstrFileName)
        {
            depreciationareaparamscollection.ToXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "ToXMLFile");

        }

        public string ToXMLString()
        {
            string xml;

            xml = depreciationareaparamscollection.ToXMLString();



            return xml;

        }

        public string GetXMLSchema()
        {
            string schema;

            schema = depreciationareaparamscollection.GetXMLSchema();



            return schema;

        }

        public override void DisposeImp()
        {
            // The COM object is released before the field is set to null, so GetOriginalSapObject
            // returns null afterwards.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            dynamic original;

            original = this.depreciationareaparamscollection;


            return original;

        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time, so an object that is not a
            // DepreciationAreaParamsCollection throws here.
            this.depreciationareaparamscollection = (dynamic)newObject;

        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported, so callers must walk the elements with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
