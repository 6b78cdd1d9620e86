/*
 * Exposes part of an SAP Business One inventory posting line through the library's own interface.
 * Scalar properties read and write straight through to the wrapped SAPbobsCOM line. Child
 * collections and user fields are wrapped on first access and then cached. Each cached wrapper is
 * recorded in the shared disposables list with a delegate that re-reads the matching COM property
 * and the property's name. Repeated reads return the same wrapper instance.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class InventoryPostingLineSap : BaseCOMBridge, InventoryPostingLine
    {
        /// <summary>
        /// Costing code setters write to the COM line at once; no copy of the value is kept in this
        /// class.
        /// </summary>
        public string CostingCode4 { get => inventorypostingline.CostingCode4; set => inventorypostingline.CostingCode4 = value; }

        public string CostingCode5 { get => inventorypostingline.CostingCode5; set => inventorypostingline.CostingCode5 = value; }

        public InventoryPostingLineUoMs InventoryPostingLineUoMs
        {
            get
            {
                // The null check means the wrapper and its disposal entry are created once per
                // instance; without it, every read would add a new wrapper and a duplicate
                // disposables entry.
                if (null == inventorypostinglineuoms)
                {
                    inventorypostinglineuoms = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryPostingLineUoMs>(inventorypostingline.InventoryPostingLineUoMs, this);
                    // The delegate reads the COM property again each time it is called instead of
                    // holding the object fetched above, and NameProperty carries the property's
                    // name as text.
                    disposables.Add(new DisposeDecriptor() { BaseObject = inventorypostinglineuoms, GetOriginSAPValueMethod = () => inventorypostingline.InventoryPostingLineUoMs, NameProperty = "InventoryPostingLineUoMs" });
                }
                return inventorypostinglineuoms;
            }
        }


        public InventoryPostingSerialNumbers InventoryPostingSerialNumbers
        {
            get
            {
                // Same lazy pattern as the UoM collection; the batch numbers and user fields below
                // follow it too.
                if (null == inventorypostingserialnumbers)
                {
                    inventorypostingserialnumbers = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryPostingSerialNumbers>(inventorypostingline.InventoryPostingSerialNumbers, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = inventorypostingserialnumbers, GetOriginSAPValueMethod = () => inventorypostingline.InventoryPostingSerialNumbers, NameProperty = "InventoryPostingSerialNumbers" });
                }
                return inventorypostingserialnumbers;
            }
        }


        public InventoryPostingBatchNumbers InventoryPostingBatchNumbers
        {
            get
            {
                if (null == inventorypostingbatchnumbers)
                {
                    inventorypostingbatchnumbers = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryPostingBatchNumbers>(inventorypostingline.InventoryPostingBatchNumbers, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = inventorypostingbatchnumbers, GetOriginSAPValueMethod = () => inventorypostingline.InventoryPostingBatchNumbers, NameProperty = "InventoryPostingBatchNumbers" });
                }
                return inventorypostingbatchnumbers;
            }
        }

        public Fields UserFields
        {
            get
            {
                if (null == userfields)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(inventorypostingline.UserFields, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => inventorypostingline.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        public string UoMCode { get => inventorypostingline.UoMCode; set => inventorypostingline.UoMCode = value; }

        public double UoMCountedQuantity { get => inventorypostingline.UoMCountedQuantity; set => inventorypostingline.UoMCountedQuantity = value; }

        /// <summary>
        /// Only a getter is passed through, so ItemsPerUnit comes from the COM line and cannot be
        /// set through this wrapper.
        /// </summary>
        public double ItemsPerUnit => inventorypostingline.ItemsPerUnit;
    }
}
