/*
 * Wraps the SAP DI inventory posting line held in inventorypostingline, forwarding property reads,
 * writes and XML calls to it. Enum values are converted in both directions between the base-layer
 * and SAPbobsCOM types. The CCD-number collection is wrapped lazily on first access, then cached
 * and registered in disposables.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using BaseLayer = CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    internal partial class InventoryPostingLineSap : CylaLia.SAP.BaseCom.BaseCOMBridge, BaseLayer.DI.InventoryPostingLine
    {
        public BaseLayer.DI.BoYesNoEnum AllowBinNegativeQuantity
        {
            get
            {
                return SAP.Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(inventorypostingline.AllowBinNegativeQuantity);
            }
            set
            {
                // The incoming base-layer enum is converted to the SAPbobsCOM enum before
                // assignment, mirroring the getter's conversion.
                inventorypostingline.AllowBinNegativeQuantity = SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Read-only: without a setter, the value can only come from the underlying line.
        /// </summary>
        public double ActualPrice
        {
            get { return inventorypostingline.ActualPrice; }
        }

        public double PostedValueLC
        {
            get { return inventorypostingline.PostedValueLC; }
        }

        public double PostedValueSC
        {
            get { return inventorypostingline.PostedValueSC; }
        }

        public InventoryPostingCCDNumbers InventoryPostingCCDNumbers
        {
            get
            {
                // The wrapper is created once, and later calls return the cached instance.
                if (inventorypostingccdnumbers == null)
                {
                    this.inventorypostingccdnumbers = SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryPostingCCDNumbers>(inventorypostingline.InventoryPostingCCDNumbers, this);
                    // The descriptor stores the property name and a delegate that re-reads the
                    // current SAP collection.
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = inventorypostingccdnumbers, GetOriginSAPValueMethod = () => inventorypostingline.InventoryPostingCCDNumbers, NameProperty = "InventoryPostingCCDNumbers" });
                }
                return this.inventorypostingccdnumbers;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            inventorypostingline.ToXMLFile(bstrFileName);
            // Runs after the SAP call completes; ToXMLString and GetXMLSchema skip this step.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return inventorypostingline.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return inventorypostingline.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            inventorypostingline.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
    }
}
