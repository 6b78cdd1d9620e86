/*
 * Exposes one production order's component lines, an SAP DI COM object, through the CylaLia DI
 * interface of the same name, passing most property reads and writes straight to the wrapped COM
 * object. Enum-typed properties are mapped between the SAP and CylaLia enum types in both
 * directions. The UserFields, SerialNumbers and BatchNumbers collections are wrapped lazily on
 * first use and registered in the inherited disposables list. Add, SetCurrentLine and Delete call
 * the COM method first and then hand the object and method name to the inherited Execute.
 * DisposeImp releases the COM object, and the GetOriginalSapObject/SetOriginalSapObject overrides
 * let the base class read or swap it.
 */
using System;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute ties this class to the SAP COM type it wraps,
    /// SAPbobsCOM.ProductionOrders_Lines.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ProductionOrders_Lines))]
    class ProductionOrders_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ProductionOrders_Lines
    {
        /// <summary>
        /// The single backing COM reference, which nothing else in this class caches, so every
        /// property access below goes to COM again and sees the currently selected line.
        /// </summary>
        private SAPbobsCOM.ProductionOrders_Lines productionorders_lines;

        public SAPbobsCOM.ProductionOrders_Lines OriginalSapObject
        {
            get { return productionorders_lines; }
            private set { productionorders_lines = value; }
        }

        /// <summary>
        /// Stores the given COM object without a null check; from here on this wrapper releases it
        /// in DisposeImp.
        /// </summary>
        public ProductionOrders_LinesSap(SAPbobsCOM.ProductionOrders_Lines __productionorders_lines)
        {
            productionorders_lines = __productionorders_lines;
        }

        private string token;

        public string Token
        {
            get { return token; }
            set
            {
                token = value;
            }
        }

        /// <summary>
        /// Reads Count from the COM collection on every call, so it reflects lines added or deleted
        /// through this wrapper.
        /// </summary>
        public int Count
        {
            get { return productionorders_lines.Count; }
        }

        private CylaLia.BaseLayer.DI.UserFields userfields;

        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Builds the wrapper only on the first read, so it is added to disposables once
                // and later reads return the same instance.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(productionorders_lines.UserFields, this);
                    // The descriptor's lambda reads the field when it is invoked, not when it is
                    // created, so it yields whatever COM object SetOriginalSapObject last stored.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => { return productionorders_lines.UserFields; },
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }

        /// <summary>
        /// Like LineNumber, IssuedQuantity, VisualOrder, UoMEntry, UoMCode and RequiredDays, this
        /// has only a getter, so callers cannot assign it through this wrapper.
        /// </summary>
        public int DocumentAbsoluteEntry
        {
            get { return productionorders_lines.DocumentAbsoluteEntry; }
        }

        public int LineNumber
        {
            get { return productionorders_lines.LineNumber; }
        }

        public string ItemNo
        {
            get
            {
                return productionorders_lines.ItemNo;
            }
            set
            {
                productionorders_lines.ItemNo = value;
            }
        }

        public double BaseQuantity
        {
            get
            {
                return productionorders_lines.BaseQuantity;
            }
            set
            {
                productionorders_lines.BaseQuantity = value;
            }
        }

        public double PlannedQuantity
        {
            get
            {
                return productionorders_lines.PlannedQuantity;
            }
            set
            {
                productionorders_lines.PlannedQuantity = value;
            }
        }

        public double IssuedQuantity
        {
            get { return productionorders_lines.IssuedQuantity; }
        }

        public CylaLia.BaseLayer.DI.BoIssueMethod ProductionOrderIssueType
        {
            get
            {
                // The getter maps the SAP value to the CylaLia enum, and the setter maps the other
                // way before assigning it to the COM property.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoIssueMethod>(productionorders_lines.ProductionOrderIssueType);
            }
            set
            {
                productionorders_lines.ProductionOrderIssueType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoIssueMethod>(value);
            }
        }

        public string Warehouse
        {
            get
            {
                return productionorders_lines.Warehouse;
            }
            set
            {
                productionorders_lines.Warehouse = value;
            }
        }

        public int VisualOrder
        {
            get { return productionorders_lines.VisualOrder; }
        }

        /// <summary>
        /// DistributionRule through DistributionRule5 are five separate pass-through properties,
        /// each mapping to its own COM property with no shared logic.
        /// </summary>
        public string DistributionRule
        {
            get
            {
                return productionorders_lines.DistributionRule;
            }
            set
            {
                productionorders_lines.DistributionRule = value;
            }
        }

        public int LocationCode
        {
            get
            {
                return productionorders_lines.LocationCode;
            }
            set
            {
                productionorders_lines.LocationCode = value;
            }
        }

        public string Project
        {
            get
            {
                return productionorders_lines.Project;
            }
            set
            {
                productionorders_lines.Project = value;
            }
        }

        public string DistributionRule2
        {
            get
            {
                return productionorders_lines.DistributionRule2;
            }
            set
            {
                productionorders_lines.DistributionRule2 = value;
            }
        }

        public string DistributionRule3
        {
            get
            {
                return productionorders_lines.DistributionRule3;
            }
            set
            {
                productionorders_lines.DistributionRule3 = value;
            }
        }

        public string DistributionRule4
        {
            get
            {
                return productionorders_lines.DistributionRule4;
            }
            set
            {
                productionorders_lines.DistributionRule4 = value;
            }
        }

        public string DistributionRule5
        {
            get
            {
                return productionorders_lines.DistributionRule5;
            }
            set
            {
                productionorders_lines.DistributionRule5 = value;
            }
        }

        public int UoMEntry
        {
            get { return productionorders_lines.UoMEntry; }
        }

        public string UoMCode
        {
            get { return productionorders_lines.UoMCode; }
        }

        public string WipAccount
        {
            get
            {
                return productionorders_lines.WipAccount;
            }
            set
            {
                productionorders_lines.WipAccount = value;
            }
        }

        public CylaLia.BaseLayer.DI.ProductionItemType ItemType
        {
            get
            {
                // Uses the same two-way enum mapping as ProductionOrderIssueType, here for
                // ProductionItemType.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ProductionItemType>(productionorders_lines.ItemType);
            }
            set
            {
                productionorders_lines.ItemType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ProductionItemType>(value);
            }
        }

        public string LineText
        {
            get
            {
                return productionorders_lines.LineText;
            }
            set
            {
                productionorders_lines.LineText = value;
            }
        }

        public double AdditionalQuantity
        {
            get
            {
                return productionorders_lines.AdditionalQuantity;
            }
            set
            {
                productionorders_lines.AdditionalQuantity = value;
            }
        }

        private CylaLia.BaseLayer.DI.SerialNumbers serialnumbers;

        public CylaLia.BaseLayer.DI.SerialNumbers SerialNumbers
        {
            get
            {
                if (serialnumbers == null)
                {
                    // Follows the same lazy pattern as UserFields: the wrapper is created and
                    // registered once, on first access.
                    serialnumbers = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SerialNumbers>(productionorders_lines.SerialNumbers, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = serialnumbers,
                        GetOriginSAPValueMethod = () => { return productionorders_lines.SerialNumbers; },
                        NameProperty = "SerialNumbers"
                    });
                }
                return serialnumbers;
            }
        }

        private CylaLia.BaseLayer.DI.BatchNumbers batchnumbers;

        public CylaLia.BaseLayer.DI.BatchNumbers BatchNumbers
        {
            get
            {
                if (batchnumbers == null)
                {
                    // Follows the same lazy pattern for the batch numbers collection, registered
                    // under the name "BatchNumbers".
                    batchnumbers = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BatchNumbers>(productionorders_lines.BatchNumbers, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = batchnumbers,
                        GetOriginSAPValueMethod = () => { return productionorders_lines.BatchNumbers; },
                        NameProperty = "BatchNumbers"
                    });
                }
                return batchnumbers;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return productionorders_lines.StartDate;
            }
            set
            {
                productionorders_lines.StartDate = value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return productionorders_lines.EndDate;
            }
            set
            {
                productionorders_lines.EndDate = value;
            }
        }

        public CylaLia.BaseLayer.DI.ResourceAllocationEnum ResourceAllocation
        {
            get
            {
                // Uses the same two-way enum mapping for ResourceAllocationEnum, with the SAP
                // value converted on get and the CylaLia value converted on set.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ResourceAllocationEnum>(productionorders_lines.ResourceAllocation);
            }
            set
            {
                productionorders_lines.ResourceAllocation = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResourceAllocationEnum>(value);
            }
        }

        public int StageID
        {
            get
            {
                return productionorders_lines.StageID;
            }
            set
            {
                productionorders_lines.StageID = value;
            }
        }

        public double RequiredDays
        {
            get { return productionorders_lines.RequiredDays; }
        }

        public void Add()
        {
            // Calls the COM Add first and then passes the method name to Execute, so Execute runs
            // after the COM call has returned.
            productionorders_lines.Add();
            Execute(OriginalSapObject, "Add");
        }

        public void SetCurrentLine(int LineNum)
        {
            // LineNum goes to COM unchanged, and afterwards the pass-through properties read and
            // write the selected line.
            productionorders_lines.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Delete()
        {
            // Follows the same order as Add: the COM Delete runs first, then Execute receives the
            // name "Delete".
            productionorders_lines.Delete();
            Execute(OriginalSapObject, "Delete");
        }

        public override void DisposeImp()
        {
            // Releases the COM object and then clears the reference, so any property or method
            // used after disposal throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            // Returns the field itself, which is null once DisposeImp has run.
            return productionorders_lines;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type. The cached child wrappers
            // are kept, but their descriptor lambdas will read this new object.
            productionorders_lines = (SAPbobsCOM.ProductionOrders_Lines)newObject;
        }
    }
}
