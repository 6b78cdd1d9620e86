/*
 * Wraps an SAP Business One DI API inventory opening balance line COM object behind the
 * CylaLia.BaseLayer.DI.InventoryOpeningBalanceLine interface, and nearly every scalar property
 * reads or writes straight through to that object. The serial, batch and CCD number collections
 * and the user fields are wrapped on first access with this instance as parent. Each is then
 * cached and registered in the inherited disposables list along with a delegate that re-reads the
 * live COM property. The XML load methods and ToXMLFile call the COM method and then pass its name
 * to the inherited Execute. DisposeImp, GetOriginalSapObject and SetOriginalSapObject let the base
 * bridge release, read or swap the wrapped object.
 */
using System;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    /// <summary>
    /// Names the SAPbobsCOM type this class wraps.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.InventoryOpeningBalanceLine))]
    class InventoryOpeningBalanceLineSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryOpeningBalanceLine
    {
        /// <summary>
        /// Every forwarded property goes through this reference, so once DisposeImp clears it, any
        /// member that touches it throws a NullReferenceException.
        /// </summary>
        SAPbobsCOM.InventoryOpeningBalanceLine inventoryopeningbalanceline;
        /// <summary>
        /// Kept only in this wrapper and never passed to the COM object.
        /// </summary>
        private string token;
        /// <summary>
        /// This field and the next three cache the child wrappers; each stays null until its
        /// property getter first runs.
        /// </summary>
        CylaLia.BaseLayer.DI.InventoryOpeningBalanceSerialNumbers inventoryopeningbalanceserialnumbers;
        private CylaLia.BaseLayer.DI.InventoryOpeningBalanceBatchNumbers inventoryopeningbalancebatchnumbers;
        private CylaLia.BaseLayer.DI.Fields userfields;
        private CylaLia.BaseLayer.DI.InventoryOpeningBalanceCCDNumbers inventoryopeningbalanceccdnumbers;
        /// <summary>
        /// Holds the same reference as the field above; the private setter exists so DisposeImp can
        /// clear it.
        /// </summary>
        public SAPbobsCOM.InventoryOpeningBalanceLine OriginalSapObject
        {
            get { return inventoryopeningbalanceline; }
            private set { inventoryopeningbalanceline = value; }
        }
        /// <summary>
        /// Stores the COM object as given, with no null check; no child wrappers are built here.
        /// </summary>
        public InventoryOpeningBalanceLineSap(SAPbobsCOM.InventoryOpeningBalanceLine __inventoryopeningbalanceline)
        {
            inventoryopeningbalanceline = __inventoryopeningbalanceline;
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
        /// <summary>
        /// Read-only here: the value comes from the COM object and cannot be set through this
        /// wrapper.
        /// </summary>
        public int DocumentEntry { get { return inventoryopeningbalanceline.DocumentEntry; } }
        public int LineNumber
        {
            get { return inventoryopeningbalanceline.LineNumber; }
            set { inventoryopeningbalanceline.LineNumber = value; }
        }
        public string ItemCode
        {
            get { return inventoryopeningbalanceline.ItemCode; }
            set { inventoryopeningbalanceline.ItemCode = value; }
        }
        public string ItemDescription
        {
            get { return inventoryopeningbalanceline.ItemDescription; }
            set { inventoryopeningbalanceline.ItemDescription = value; }
        }
        public string WarehouseCode
        {
            get { return inventoryopeningbalanceline.WarehouseCode; }
            set { inventoryopeningbalanceline.WarehouseCode = value; }
        }
        public int BinEntry
        {
            get { return inventoryopeningbalanceline.BinEntry; }
            set { inventoryopeningbalanceline.BinEntry = value; }
        }
        /// <summary>
        /// InWarehouseQuantity, VisualOrder, Total, ActualPrice and the PostedValue properties are
        /// likewise read-only.
        /// </summary>
        public double InWarehouseQuantity { get { return inventoryopeningbalanceline.InWarehouseQuantity; } }
        public double OpeningBalance
        {
            get { return inventoryopeningbalanceline.OpeningBalance; }
            set { inventoryopeningbalanceline.OpeningBalance = value; }
        }
        public string Remarks
        {
            get { return inventoryopeningbalanceline.Remarks; }
            set { inventoryopeningbalanceline.Remarks = value; }
        }
        public string BarCode
        {
            get { return inventoryopeningbalanceline.BarCode; }
            set { inventoryopeningbalanceline.BarCode = value; }
        }
        public int VisualOrder { get { return inventoryopeningbalanceline.VisualOrder; } }
        public double Price
        {
            get { return inventoryopeningbalanceline.Price; }
            set { inventoryopeningbalanceline.Price = value; }
        }
        public double Total { get { return inventoryopeningbalanceline.Total; } }
        public string OpenInventoryAccount
        {
            get { return inventoryopeningbalanceline.OpenInventoryAccount; }
            set { inventoryopeningbalanceline.OpenInventoryAccount = value; }
        }
        public string ProjectCode
        {
            get { return inventoryopeningbalanceline.ProjectCode; }
            set { inventoryopeningbalanceline.ProjectCode = value; }
        }
        public int Manufacturer
        {
            get { return inventoryopeningbalanceline.Manufacturer; }
            set { inventoryopeningbalanceline.Manufacturer = value; }
        }
        public string SupplierCatalogNo
        {
            get { return inventoryopeningbalanceline.SupplierCatalogNo; }
            set { inventoryopeningbalanceline.SupplierCatalogNo = value; }
        }
        public string CostingCode
        {
            get { return inventoryopeningbalanceline.CostingCode; }
            set { inventoryopeningbalanceline.CostingCode = value; }
        }
        public string CostingCode2
        {
            get { return inventoryopeningbalanceline.CostingCode2; }
            set { inventoryopeningbalanceline.CostingCode2 = value; }
        }
        public string CostingCode3
        {
            get { return inventoryopeningbalanceline.CostingCode3; }
            set { inventoryopeningbalanceline.CostingCode3 = value; }
        }
        public string CostingCode4
        {
            get { return inventoryopeningbalanceline.CostingCode4; }
            set { inventoryopeningbalanceline.CostingCode4 = value; }
        }
        public string CostingCode5
        {
            get { return inventoryopeningbalanceline.CostingCode5; }
            set { inventoryopeningbalanceline.CostingCode5 = value; }
        }
        public string PreferredVendor
        {
            get { return inventoryopeningbalanceline.PreferredVendor; }
            set { inventoryopeningbalanceline.PreferredVendor = value; }
        }
        public string Currency
        {
            get { return inventoryopeningbalanceline.Currency; }
            set { inventoryopeningbalanceline.Currency = value; }
        }
        /// <summary>
        /// Converts between the CylaLia and SAPbobsCOM BoYesNoEnum types in both directions through
        /// Wrapper.ConvertEnum, so the two enums must map one to one.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum AllowBinNegativeQuantity
        {
            get
            { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(inventoryopeningbalanceline.AllowBinNegativeQuantity); }
            set
            { inventoryopeningbalanceline.AllowBinNegativeQuantity = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }
        public CylaLia.BaseLayer.DI.InventoryOpeningBalanceSerialNumbers InventoryOpeningBalanceSerialNumbers
        {
            get
            {
                // The null check makes creation happen once, so repeated reads return the same
                // wrapper and add only one disposables entry.
                if (inventoryopeningbalanceserialnumbers == null)
                {
                    inventoryopeningbalanceserialnumbers = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryOpeningBalanceSerialNumbers>(inventoryopeningbalanceline.InventoryOpeningBalanceSerialNumbers, this);
                    // The descriptor records the wrapper, the property name, and a lambda that
                    // reads the collection from the current wrapped line. Because the lambda reads
                    // the field when it runs, it sees any object later set by
                    // SetOriginalSapObject.
                    disposables.Add(new BaseCom.DisposeDecriptor()
                    {
                        BaseObject = inventoryopeningbalanceserialnumbers,
                        GetOriginSAPValueMethod = () => this.inventoryopeningbalanceline.InventoryOpeningBalanceSerialNumbers,
                        NameProperty = "InventoryOpeningBalanceSerialNumbers"
                    });
                }
                return inventoryopeningbalanceserialnumbers;
            }
        }

        public CylaLia.BaseLayer.DI.InventoryOpeningBalanceBatchNumbers InventoryOpeningBalanceBatchNumbers
        {
            get
            {
                // Same lazy create, cache and register steps as the serial numbers property,
                // applied to batch numbers.
                if (inventoryopeningbalancebatchnumbers == null)
                {
                    inventoryopeningbalancebatchnumbers = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryOpeningBalanceBatchNumbers>(inventoryopeningbalanceline.InventoryOpeningBalanceBatchNumbers, this);
                    disposables.Add(new BaseCom.DisposeDecriptor()
                    {
                        BaseObject = inventoryopeningbalancebatchnumbers,
                        GetOriginSAPValueMethod = () => this.inventoryopeningbalanceline.InventoryOpeningBalanceBatchNumbers,
                        NameProperty = "InventoryOpeningBalanceBatchNumbers"
                    });
                }
                return inventoryopeningbalancebatchnumbers;
            }
        }
        public CylaLia.BaseLayer.DI.Fields UserFields
        {
            get
            {
                // User fields follow the same pattern; the descriptor's lambda reads UserFields
                // from the current line.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(inventoryopeningbalanceline.UserFields, this);
                    disposables.Add(new BaseCom.DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => this.inventoryopeningbalanceline.UserFields,
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }
        public double ActualPrice { get { return inventoryopeningbalanceline.ActualPrice; } }
        public double PostedValueLC { get { return inventoryopeningbalanceline.PostedValueLC; } }
        public double PostedValueSC { get { return inventoryopeningbalanceline.PostedValueSC; } }
        public CylaLia.BaseLayer.DI.InventoryOpeningBalanceCCDNumbers InventoryOpeningBalanceCCDNumbers
        {
            get
            {
                // CCD numbers use the same lazy wrapping; the first read creates and registers the
                // wrapper, and later reads return the cached one.
                if (inventoryopeningbalanceccdnumbers == null)
                {
                    inventoryopeningbalanceccdnumbers = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryOpeningBalanceCCDNumbers>(inventoryopeningbalanceline.InventoryOpeningBalanceCCDNumbers, this);
                    disposables.Add(new BaseCom.DisposeDecriptor()
                    {
                        BaseObject = inventoryopeningbalanceccdnumbers,
                        GetOriginSAPValueMethod = () => this.inventoryopeningbalanceline.InventoryOpeningBalanceCCDNumbers,
                        NameProperty = "InventoryOpeningBalanceCCDNumbers"
                    });
                }
                return inventoryopeningbalanceccdnumbers;
            }
        }
        /// <summary>
        /// Writes the line to the file first, then passes the method name to Execute.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            inventoryopeningbalanceline.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Unlike the file methods, the string export and the schema query return the COM result
        /// directly without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            return inventoryopeningbalanceline.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return inventoryopeningbalanceline.GetXMLSchema();
        }
        /// <summary>
        /// Loads values into the existing COM object and then calls Execute. The cached child
        /// wrappers are not rebuilt here.
        /// </summary>
        public void FromXMLFile(string bstrFileName)
        {
            inventoryopeningbalanceline.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        /// <summary>
        /// Same sequence as FromXMLFile, but reading from a string: COM call first, then Execute
        /// with the method name.
        /// </summary>
        public void FromXMLString(string bstrXML)
        {
            inventoryopeningbalanceline.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        /// <summary>
        /// Releases the COM object through Memory.ReleaseCOMObject and then drops the reference
        /// through the private setter. Later property access on this wrapper will fail.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        /// <summary>
        /// Returns the raw field rather than the property, giving the base bridge the live COM
        /// object.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return inventoryopeningbalanceline;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time. An argument that cannot convert
            // to SAPbobsCOM.InventoryOpeningBalanceLine throws there. The cached child wrappers
            // are not replaced, but their descriptor lambdas read from the new object.
            inventoryopeningbalanceline = (dynamic)newObject;
        }
    }
}
