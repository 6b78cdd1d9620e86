/*
 * Wraps an SAP DI API inventory posting lines collection behind the CylaLia DI interface. Item and
 * Add first wrap the SAP line they get back. They then add a descriptor to the base class's
 * disposables list, with a lambda that calls the same SAP method again, and finally call Execute
 * with their own name. ToXMLFile also calls Execute, while the other XML methods forward straight
 * to SAP. DisposeImp releases the COM object and clears the field.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(InventoryPostingLines))]
    internal class InventoryPostingLinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryPostingLines
    {

        /// <summary>
        /// The wrapped SAP collection. Count, Item, Add and the XML methods all read this field,
        /// and SetOriginalSapObject can replace it.
        /// </summary>
        private InventoryPostingLines inventorypostinglines;


        public InventoryPostingLines OriginalSapObject
        {
            get
            {
                return inventorypostinglines;
            }
            private set
            {
                inventorypostinglines = value;
            }
        }

        public InventoryPostingLinesSap(InventoryPostingLines __inventorypostinglines)
        {
            inventorypostinglines = __inventorypostinglines;
        }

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

        public int Count
        {
            get
            {
                return inventorypostinglines.Count;
            }
        }

        public CylaLia.BaseLayer.DI.InventoryPostingLine Item(object vtIndex)
        {
            // vtIndex is passed to SAP unchanged, so SAP decides which index values are accepted.
            var val = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryPostingLine>(inventorypostinglines.Item(vtIndex), this);
            // The lambda calls Item with the same index again, so the descriptor can fetch the SAP
            // line a second time instead of relying only on the stored wrapper.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = val,
                GetOriginSAPValueMethod = () => inventorypostinglines.Item(vtIndex),
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, nameof(Item));
            return val;
        }

        public CylaLia.BaseLayer.DI.InventoryPostingLine Add()
        {
            var val = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryPostingLine>(inventorypostinglines.Add(), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = val,
                GetOriginSAPValueMethod = () => inventorypostinglines.Add(),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, nameof(Add));
            return val;
        }

        public void ToXMLFile(string bstrFileName)
        {
            // The file is written before Execute runs, the same order Item and Add use.
            inventorypostinglines.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {
            return inventorypostinglines.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return inventorypostinglines.GetXMLSchema();
        }



        /// <summary>
        /// Nulls the field after releasing it, so GetOriginalSapObject returns null from then on.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }


        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is a different type, while null
            // passes through and clears the field.
            OriginalSapObject = (InventoryPostingLines)newObject;
        }


        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }

}
