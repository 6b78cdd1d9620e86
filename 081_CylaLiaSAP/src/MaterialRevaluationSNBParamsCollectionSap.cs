/*
 * Wraps a SAPbobsCOM MaterialRevaluationSNBParamsCollection COM object behind the
 * CylaLia.BaseLayer.DI interface of the same name. The constructor, OriginalSapObject,
 * GetOriginalSapObject and SetOriginalSapObject all read or write the one field that holds the raw
 * object. Item and Add wrap the returned row through Wrapper.GetWrapper, with this bridge as its
 * parent. They record that row in the inherited disposables list along with a way to fetch it
 * again, and then pass the method name to Execute. DisposeImp releases the COM object and clears
 * the field.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.MaterialRevaluationSNBParamsCollection))]
    class MaterialRevaluationSNBParamsCollectionSap :
            BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.MaterialRevaluationSNBParamsCollection
    {
        public MaterialRevaluationSNBParamsCollectionSap(SAPbobsCOM.MaterialRevaluationSNBParamsCollection __materialrevaluationsnbparamscollection)
        {

            materialrevaluationsnbparamscollection = __materialrevaluationsnbparamscollection;
        }

        private SAPbobsCOM.MaterialRevaluationSNBParamsCollection materialrevaluationsnbparamscollection;

        public SAPbobsCOM.MaterialRevaluationSNBParamsCollection OriginalSapObject
        {
            get
            {
                return materialrevaluationsnbparamscollection;
            }
            private set
            {
                materialrevaluationsnbparamscollection = value;
            }
        }


        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
        /// </summary>
        private string token;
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

        /// <summary>
        /// Read from the COM object on every access, so the count includes rows created through
        /// Add.
        /// </summary>
        public int Count
        {
            get
            {
                return materialrevaluationsnbparamscollection.Count;
            }
            
        }

        /// <summary>
        /// The lambda reads the field when it is invoked. After SetOriginalSapObject swaps the raw
        /// object, it fetches index vtIndex from the new object, not from the one used here.
        /// </summary>
        public MaterialRevaluationSNBParams Item(object vtIndex)
        {
            dynamic item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MaterialRevaluationSNBParams>
                (materialrevaluationsnbparamscollection.Item(vtIndex), this);
            this.disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = item,
                GetOriginSAPValueMethod = () => materialrevaluationsnbparamscollection.Item(vtIndex),
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");

            return item;
            
        }

        public MaterialRevaluationSNBParams Add()
        {
            dynamic item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MaterialRevaluationSNBParams>
                (materialrevaluationsnbparamscollection.Add(), this);
            this.disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = item,
                GetOriginSAPValueMethod = () => materialrevaluationsnbparamscollection.Add(),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");

            return item;
            

        }

        /// <summary>
        /// Writes the file first and then passes the method name to Execute. ToXMLString and
        /// GetXMLSchema below return the COM result directly.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            materialrevaluationsnbparamscollection.ToXMLFile(bstrFileName);
                Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return materialrevaluationsnbparamscollection.ToXMLString();
            
        }

        public string GetXMLSchema()
        {
            return materialrevaluationsnbparamscollection.GetXMLSchema();
         
        }

        /// <summary>
        /// Once the field is null, Count, Item, Add and the XML methods throw a
        /// NullReferenceException if they are called again.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return materialrevaluationsnbparamscollection;
        }

        /// <summary>
        /// The cast through dynamic is checked only at runtime, so an object of another type fails
        /// at this assignment.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            this.materialrevaluationsnbparamscollection = (dynamic)newObject;
        }

        /// <summary>
        /// Enumeration is not supported, so callers walk the rows with Count and Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
