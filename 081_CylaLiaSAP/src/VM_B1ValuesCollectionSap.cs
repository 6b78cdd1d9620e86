/*
 * Wraps a COM values collection behind the VM_B1ValuesCollection interface and forwards each call
 * to the held COM object. Item and Add wrap the returned COM element with Wrapper.GetWrapper. They
 * then record it in the inherited disposables list with a delegate that repeats the same call, and
 * pass the method name to Execute. DisposeImp releases the COM object and clears the field.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using System;

    [Wraps(WrapperType = typeof(SAPbobsCOM.VM_B1ValuesCollection))]
    internal partial class VM_B1ValuesCollectionSap : BaseCOMBridge, VM_B1ValuesCollection
    {
        /// <summary>
        /// The single wrapped COM object; OriginalSapObject, GetOriginalSapObject and
        /// SetOriginalSapObject all read or replace this one field.
        /// </summary>
        private SAPbobsCOM.VM_B1ValuesCollection vm_b1valuescollection;

        private string sow;

        public VM_B1ValuesCollectionSap(SAPbobsCOM.VM_B1ValuesCollection __vm_b1valuescollection)
        {
            vm_b1valuescollection = __vm_b1valuescollection;
        }



        public int Count => vm_b1valuescollection.Count;


        public SAPbobsCOM.VM_B1ValuesCollection OriginalSapObject
        {
            get
            {
                return vm_b1valuescollection;
            }
            private set
            {
                vm_b1valuescollection = value;
            }
        }

        /// <summary>
        /// Token is only stored in sow; nothing in this class reads it.
        /// </summary>
        public string Token { get => sow; set => sow = value; }

        public VM_B1ValuesData Item(object vtIndex)
        {
            var val = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.VM_B1ValuesData>(vm_b1valuescollection.Item(vtIndex), this);

            // The descriptor pairs the wrapper with a delegate that calls Item again with the
            // captured vtIndex.
            disposables.Add(new DisposeDecriptor { BaseObject = val, GetOriginSAPValueMethod  = () =>
            {
                return vm_b1valuescollection.Item(vtIndex);
            }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return val;
        }

        public VM_B1ValuesData Add()
        {

            var val = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.VM_B1ValuesData>(vm_b1valuescollection.Add(), this);

            // Each invocation of this delegate calls Add on the collection again, rather than
            // returning the element created above.
            disposables.Add(new DisposeDecriptor { BaseObject = val, GetOriginSAPValueMethod = () =>
            {
                return vm_b1valuescollection.Add();
            }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return val;
        }

        public void ToXMLFile(string bstrFileName)
        {

            vm_b1valuescollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {

            // ToXMLString and GetXMLSchema return the COM result directly and, unlike the other
            // calls, skip Execute.
            string returnValue = vm_b1valuescollection.ToXMLString();
            return returnValue;
        }

        public string GetXMLSchema()
        {

            string returnValue = vm_b1valuescollection.GetXMLSchema();
            return returnValue;
        }

        public override void DisposeImp()
        {

            // The COM reference is handed to ReleaseCOMObject before the private setter clears the
            // field.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {

            return vm_b1valuescollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {

            // The cast throws InvalidCastException when newObject is another type, while null
            // passes and clears the field.
            vm_b1valuescollection = (SAPbobsCOM.VM_B1ValuesCollection)newObject;
        }
    }
}
