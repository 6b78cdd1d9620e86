/*
 * Wraps an SAPbobsCOM.InventoryPosting COM object behind the InventoryPosting interface. Each
 * header property reads or writes the COM object directly, and the price-source enum is converted
 * between the two enum types. The line collection and user fields are wrapped lazily on first
 * read, then recorded in the inherited disposables list with a delegate that re-reads the live COM
 * property. After the COM call, XML file and string import and XML file export also call the
 * inherited Execute with the operation name. DisposeImp releases the COM object and clears the
 * reference, and SetOriginalSapObject can replace the underlying object.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;
using System;

namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute ties this wrapper class to the SAPbobsCOM.InventoryPosting type.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.InventoryPosting))]
    class InventoryPostingSap : BaseCOMBridge, InventoryPosting
    {

        /// <summary>
        /// Every forwarding property dereferences this field on each call, so once DisposeImp sets
        /// it to null any property access throws NullReferenceException.
        /// </summary>
        SAPbobsCOM.InventoryPosting inventoryposting;
        /// <summary>
        /// Held only by this wrapper; no member passes it to the COM object.
        /// </summary>
        String token;

        /// <summary>
        /// The setter is private, so only code in this class writes through it, and DisposeImp does
        /// so to clear the field.
        /// </summary>
        public SAPbobsCOM.InventoryPosting OriginalSapObject
        {
            get { return inventoryposting; }
            private set { inventoryposting = value; }
        }

        public InventoryPostingSap(SAPbobsCOM.InventoryPosting __inventoryposting)
        {
            inventoryposting = __inventoryposting;
        }

        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        /// <summary>
        /// DocumentEntry, DocumentNumber, DocObjectCodeEx, FinancialPeriod and PeriodIndicator have
        /// getters only, so callers can read these values from the COM object but not set them
        /// here.
        /// </summary>
        public int DocumentEntry
        {
            get { return inventoryposting.DocumentEntry; }
        }

        public int DocumentNumber
        {
            get { return inventoryposting.DocumentNumber; }
        }

        public int Series
        {
            get { return inventoryposting.Series; }
            set { inventoryposting.Series = value; }
        }

        public DateTime PostingDate
        {
            get { return inventoryposting.PostingDate; }
            set { inventoryposting.PostingDate = value; }
        }

        public DateTime CountDate
        {
            get { return inventoryposting.CountDate; }
            set { inventoryposting.CountDate = value; }
        }

        public DateTime CountTime
        {
            get { return inventoryposting.CountTime; }
            set { inventoryposting.CountTime = value; }
        }

        public string Remarks
        {
            get { return inventoryposting.Remarks; }
            set { inventoryposting.Remarks = value; }
        }

        public string Reference2
        {
            get { return inventoryposting.Reference2; }
            set { inventoryposting.Reference2 = value; }
        }

        public int BranchID
        {
            get { return inventoryposting.BranchID; }
            set { inventoryposting.BranchID = value; }
        }

        public InventoryPostingPriceSourceEnum PriceSource
        {
            // The getter converts the COM enum to the interface's InventoryPostingPriceSourceEnum,
            // and the setter converts in the opposite direction before assigning.
            get { return Wrapper.Wrapper.ConvertEnum<InventoryPostingPriceSourceEnum>(inventoryposting.PriceSource); }
            set { inventoryposting.PriceSource = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.InventoryPostingPriceSourceEnum>(value); }
        }

        public int PriceList
        {
            get { return inventoryposting.PriceList; }
            set { inventoryposting.PriceList = value; }
        }

        public string JournalRemark
        {
            get { return inventoryposting.JournalRemark; }
            set { inventoryposting.JournalRemark = value; }
        }

        public string DocObjectCodeEx
        {
            get { return inventoryposting.DocObjectCodeEx; }
        }

        InventoryPostingLines inventorypostinglines;
        public InventoryPostingLines InventoryPostingLines
        {
            get
            {
                // The wrapper is built on the first read and cached, so later reads return the
                // same instance. The descriptor's lambda reads the inventoryposting field when it
                // is invoked, not when it is created, so it sees whichever object
                // SetOriginalSapObject stored last.
                if (inventorypostinglines == null)
                {
                    inventorypostinglines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryPostingLines>(inventoryposting.InventoryPostingLines, this);
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = inventorypostinglines,
                        GetOriginSAPValueMethod = () => inventoryposting.InventoryPostingLines,
                        NameProperty = "InventoryPostingLines"
                    });
                }
                return inventorypostinglines;
            }
        }

        Fields userfields;
        public Fields UserFields
        {
            get
            {
                // Uses the same lazy, cached pattern as InventoryPostingLines, registered under
                // the name "UserFields".
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(inventoryposting.UserFields, this);
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => inventoryposting.UserFields,
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }

        public int FinancialPeriod
        {
            get { return inventoryposting.FinancialPeriod; }
        }

        public string PeriodIndicator
        {
            get { return inventoryposting.PeriodIndicator; }
        }

        public int AttachmentEntry
        {
            get { return inventoryposting.AttachmentEntry; }
            set { inventoryposting.AttachmentEntry = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            inventoryposting.ToXMLFile(bstrFileName);
            // Execute runs only after the COM export returns, and it receives the object and the
            // operation name. ToXMLString and GetXMLSchema below do not call it.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return inventoryposting.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return inventoryposting.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            inventoryposting.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            inventoryposting.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }


        public override void DisposeImp()
        {
            // Releases the COM object first, then sets the field to null through the private
            // setter.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return inventoryposting;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Assigning from dynamic defers the conversion to SAPbobsCOM.InventoryPosting until
            // runtime, so an incompatible object fails here when the method is called. This
            // assignment does not rebuild the cached line and field wrappers.
            inventoryposting = (dynamic)newObject;
        }
    }
}
