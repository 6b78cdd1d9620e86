/*
 * Wraps an SAP Business One DI API subproject-type collection behind the
 * PMC_SubprojectTypesCollection interface and forwards each call to the held COM object. Item and
 * Add wrap the returned element and record it in the inherited disposables list. They then call
 * Execute with the method name, and ToXMLFile does the same after writing. ToXMLString and
 * GetXMLSchema return the COM result directly. DisposeImp releases the COM object and nulls the
 * field, so members that read it afterwards hit a null reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.PMC_SubprojectTypesCollection))]
    class PMC_SubprojectTypesCollectionSap : BaseCom.BaseCOMBridge, PMC_SubprojectTypesCollection
    {
        /// <summary>
        /// The wrapped COM object, which the base-class overrides below let callers read or
        /// replace.
        /// </summary>
        private SAPbobsCOM.PMC_SubprojectTypesCollection pmc_subprojecttypescollection;
        private string token;

        public SAPbobsCOM.PMC_SubprojectTypesCollection OriginalSapObject
        {
            get
            {
                return pmc_subprojecttypescollection;

            }
            private set
            {
                pmc_subprojecttypescollection = value;
            }
        }

        public PMC_SubprojectTypesCollectionSap(SAPbobsCOM.PMC_SubprojectTypesCollection __pmc_subprojecttypescollection)
        {
            this.pmc_subprojecttypescollection = __pmc_subprojecttypescollection;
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
                return pmc_subprojecttypescollection.Count;

            }
        }

        public PMC_SubprojectTypeData Item(object vtIndex)
        {
            var retVal = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMC_SubprojectTypeData>(pmc_subprojecttypescollection.Item(vtIndex), this);
            // The descriptor keeps a lambda that calls Item again with the same vtIndex, so the
            // element can be fetched from the collection later under the name "Item".
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = retVal, GetOriginSAPValueMethod = () => pmc_subprojecttypescollection.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return retVal;
        }

        public PMC_SubprojectTypeData Add()
        {
            var retVal = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMC_SubprojectTypeData>(pmc_subprojecttypescollection.Add(), this);
            // As in Item, the lambda repeats the COM call that produced the wrapped element.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = retVal, GetOriginSAPValueMethod = () => pmc_subprojecttypescollection.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return retVal;
        }

        public void ToXMLFile(string bstrFileName)
        {
            pmc_subprojecttypescollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            var retVal = pmc_subprojecttypescollection.ToXMLString();
            return retVal;
        }

        public string GetXMLSchema()
        {
            var retVal = pmc_subprojecttypescollection.GetXMLSchema();
            return retVal;
        }

        public override void DisposeImp()
        {
            // The object is released before the field is cleared, while the reference is still
            // held.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            var retVal = pmc_subprojecttypescollection;
            return retVal;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time, so an object of another type
            // fails on assignment instead of at compile time.
            pmc_subprojecttypescollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }

}
