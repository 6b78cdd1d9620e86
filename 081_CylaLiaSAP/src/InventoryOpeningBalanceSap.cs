/*
 * Adapts an SAP Business One DI API InventoryOpeningBalance COM object to the
 * CylaLia.BaseLayer.DI.InventoryOpeningBalance interface. Scalar properties read and write
 * straight through to the held COM object. The price-source enum is converted in both directions
 * by Wrapper.ConvertEnum. The lines collection and the user fields are wrapped lazily on first
 * access, and each is recorded in disposables with a delegate that re-reads the matching COM
 * property. DisposeImp releases the COM object and clears the reference, so any member that
 * reaches through it afterwards throws a NullReferenceException.
 */
namespace CylaLia.SAP
{
    using CylaLia.SAP;
    using CylaLia.SAP.Wrapper;
    using CylaLia.SAP.BaseCom;
    using CylaLia.BaseLayer;
    using CylaLia.SAP.Common;
    using System;
    [Wraps(WrapperType = typeof(SAPbobsCOM.InventoryOpeningBalance))]
    class InventoryOpeningBalanceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryOpeningBalance
    {
        /// <summary>
        /// The single COM object every member delegates to. SetOriginalSapObject replaces it and
        /// DisposeImp nulls it.
        /// </summary>
        private SAPbobsCOM.InventoryOpeningBalance inventoryopeningbalance;
        public SAPbobsCOM.InventoryOpeningBalance OriginalSapObject
        {
            get
            {
                return inventoryopeningbalance;
            }

            // Within this class only DisposeImp uses the private setter, to clear the reference
            // after the COM release.
            private set
            {
                inventoryopeningbalance = value;
            }
        }

        /// <summary>
        /// Child wrappers are not created here. They are built on first access to
        /// InventoryOpeningBalanceLines or UserFields.
        /// </summary>
        public InventoryOpeningBalanceSap(SAPbobsCOM.InventoryOpeningBalance __inventoryopeningbalance)
        {
            inventoryopeningbalance = __inventoryopeningbalance;
        }

        /// <summary>
        /// The token is kept only in this wrapper and is never passed to the COM object.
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
        /// DocumentEntry has no setter here, and neither do DocumentNumber, DocObjectCodeEx,
        /// PeriodIndicator and FinancialPeriod, so callers can only read these values.
        /// </summary>
        public int DocumentEntry
        {
            get
            {
                return inventoryopeningbalance.DocumentEntry;
            }
        }

        public DateTime PostingDate
        {
            get
            {
                return inventoryopeningbalance.PostingDate;
            }

            set
            {
                inventoryopeningbalance.PostingDate = value;
            }
        }

        public DateTime DocumentDate
        {
            get
            {
                return inventoryopeningbalance.DocumentDate;
            }

            set
            {
                inventoryopeningbalance.DocumentDate = value;
            }
        }

        public int DocumentNumber
        {
            get
            {
                return inventoryopeningbalance.DocumentNumber;
            }
        }

        public int Series
        {
            get
            {
                return inventoryopeningbalance.Series;
            }

            set
            {
                inventoryopeningbalance.Series = value;
            }
        }

        public string Reference2
        {
            get
            {
                return inventoryopeningbalance.Reference2;
            }

            set
            {
                inventoryopeningbalance.Reference2 = value;
            }
        }

        public string Remarks
        {
            get
            {
                return inventoryopeningbalance.Remarks;
            }

            set
            {
                inventoryopeningbalance.Remarks = value;
            }
        }

        public int BranchID
        {
            get
            {
                return inventoryopeningbalance.BranchID;
            }

            set
            {
                inventoryopeningbalance.BranchID = value;
            }
        }

        public CylaLia.BaseLayer.DI.InventoryOpeningBalancePriceSourceEnum PriceSource
        {
            get
            {
                // The generic argument picks the target enum type. The getter converts to the
                // base-layer enum and the setter converts back to the SAPbobsCOM enum.
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.InventoryOpeningBalancePriceSourceEnum>(inventoryopeningbalance.PriceSource);
            }

            set
            {
                inventoryopeningbalance.PriceSource = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.InventoryOpeningBalancePriceSourceEnum>(value);
            }
        }

        public int PriceList
        {
            get
            {
                return inventoryopeningbalance.PriceList;
            }

            set
            {
                inventoryopeningbalance.PriceList = value;
            }
        }

        public string JournalRemark
        {
            get
            {
                return inventoryopeningbalance.JournalRemark;
            }

            set
            {
                inventoryopeningbalance.JournalRemark = value;
            }
        }

        public string DocObjectCodeEx
        {
            get
            {
                return inventoryopeningbalance.DocObjectCodeEx;
            }
        }

        public string PeriodIndicator
        {
            get
            {
                return inventoryopeningbalance.PeriodIndicator;
            }
        }

        public int FinancialPeriod
        {
            get
            {
                return inventoryopeningbalance.FinancialPeriod;
            }
        }

        private BaseLayer.DI.InventoryOpeningBalanceLines inventoryopeningbalancelines;
        public BaseLayer.DI.InventoryOpeningBalanceLines InventoryOpeningBalanceLines
        {
            get
            {
                // The wrapper is built once and cached, so repeated reads return the same object
                // and add only one disposables entry.
                if (inventoryopeningbalancelines == null)
                {
                    inventoryopeningbalancelines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryOpeningBalanceLines>(inventoryopeningbalance.InventoryOpeningBalanceLines, this);
                    // The delegate reads inventoryopeningbalance.InventoryOpeningBalanceLines at
                    // call time rather than a captured value. After SetOriginalSapObject swaps the
                    // COM object, the delegate therefore reaches the new object's lines.
                    disposables.Add(new DisposeDecriptor() { BaseObject = inventoryopeningbalancelines, GetOriginSAPValueMethod = () => inventoryopeningbalance.InventoryOpeningBalanceLines, NameProperty = "InventoryOpeningBalanceLines" });
                }

                return inventoryopeningbalancelines;
            }
        }

        private BaseLayer.DI.Fields userfields;
        public BaseLayer.DI.Fields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    // Same lazy pattern as the lines collection. The first read wraps the COM
                    // Fields object and registers it with a delegate that re-reads UserFields
                    // live.
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(inventoryopeningbalance.UserFields, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => inventoryopeningbalance.UserFields, NameProperty = "UserFields" });
                }

                return userfields;
            }
        }

        public int AttachmentEntry
        {
            get
            {
                return inventoryopeningbalance.AttachmentEntry;
            }
            set
            {
                inventoryopeningbalance.AttachmentEntry = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            inventoryopeningbalance.ToXMLFile(bstrFileName);
            // Execute runs after the COM call, with the held object and the method name.
            // ToXMLString and GetXMLSchema return the COM result directly and skip this step.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return inventoryopeningbalance.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return inventoryopeningbalance.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            inventoryopeningbalance.FromXMLFile(bstrFileName);
            // The COM object is loaded from the file first, and then Execute receives the updated
            // object under the name "FromXMLFile".
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            inventoryopeningbalance.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The COM object is released before the field is nulled. The order matters because the
            // release needs the live reference.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return inventoryopeningbalance;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time. An object that cannot convert to
            // SAPbobsCOM.InventoryOpeningBalance throws at run time, not at compile time. Cached
            // child wrappers are not rebuilt here.
            inventoryopeningbalance = (dynamic)newObject;
        }
    }
}
