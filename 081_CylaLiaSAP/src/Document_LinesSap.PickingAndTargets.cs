/*
 * Exposes a document line's tax, picking, back-order, free-text, shipping and purchase-order
 * target fields by forwarding each one to the wrapped SAP COM line held in document_lines. Yes/no
 * values pass through Wrapper.ConvertEnum, which maps between the SAP enum and the base layer's
 * own enum in both directions. The pick and target fields only have getters. The serial number,
 * batch number and expense collections are wrapped lazily on first access. Each wrapper is then
 * registered in the shared disposables list, together with its property name and a delegate that
 * fetches the SAP collection again.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class Document_LinesSap : BaseCOMBridge, Document_Lines, IDisposable, IBaseSap
    {
        public BoYesNoEnum TaxLiable
        {
            get
            {
                // The getter converts SAP's enum into the base layer's BoYesNoEnum, and the setter
                // converts back to SAPbobsCOM.BoYesNoEnum before assigning it.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(document_lines.TaxLiable);
            }
            set
            {
                document_lines.TaxLiable = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        
        /// <summary>
        /// This field is read-only here, so callers cannot change the pick status through this
        /// wrapper.
        /// </summary>
        public BoYesNoEnum PickStatus
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(document_lines.PickStatus);
            }
        }
        
        public double PickQuantity
        {
            get
            {
                return document_lines.PickQuantity;
            }
        }
        public int PickListIdNumber
        {
            get
            {
                return document_lines.PickListIdNumber;
            }
        }
        
        public string OriginalItem
        {
            get
            {
                return document_lines.OriginalItem;
            }
        }
        
        public BoYesNoEnum BackOrder
        {
            get
            {
                // BackOrder uses the same two-way enum conversion as TaxLiable.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(document_lines.BackOrder);
            }
            set
            {
                document_lines.BackOrder = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        
        public string FreeText
        {
            get
            {
                return document_lines.FreeText;
            }
            set
            {
                document_lines.FreeText = value;
            }
        }
        
        public int ShippingMethod
        {
            get
            {
                return document_lines.ShippingMethod;
            }
            set
            {
                document_lines.ShippingMethod = value;
            }
        }
        
        /// <summary>
        /// The target fields are returned exactly as the SAP line types them: POTargetNum is an
        /// int, while POTargetEntry and POTargetRowNum are strings.
        /// </summary>
        public int POTargetNum
        {
            get
            {
                return document_lines.POTargetNum;
            }
        }
        public string POTargetEntry
        {
            get
            {
                return document_lines.POTargetEntry;
            }
        }
        public string POTargetRowNum
        {
            get
            {
                return document_lines.POTargetRowNum;
            }
        }
        
        public BaseLayer.DI.SerialNumbers SerialNumbers
        {
            get
            {
                // Only the first call creates the wrapper; while serialnumbers stays non-null,
                // later calls return the cached instance without reading
                // document_lines.SerialNumbers again.
                if (serialnumbers == null)
                {
                    serialnumbers = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SerialNumbers>(document_lines.SerialNumbers, this);
                    // The lambda reads document_lines.SerialNumbers each time it is invoked rather
                    // than holding the value fetched above, and the descriptor is added only once
                    // per cached wrapper.
                    this.disposables.Add(new DisposeDecriptor() { BaseObject = serialnumbers, GetOriginSAPValueMethod = () => { return document_lines.SerialNumbers; }, NameProperty = "SerialNumbers" });
                }
                return serialnumbers;
            }
        }
        
        public BaseLayer.DI.BatchNumbers BatchNumbers
        {
            get
            {
                // This follows the same lazy cache-and-register pattern as SerialNumbers, using
                // batchnumbers as the cache.
                if (batchnumbers == null)
                {
                    batchnumbers = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BatchNumbers>(document_lines.BatchNumbers, this);
                    this.disposables.Add(new DisposeDecriptor() { BaseObject = batchnumbers, GetOriginSAPValueMethod = () => { return document_lines.BatchNumbers; }, NameProperty = "BatchNumbers" });
                }
                return batchnumbers;
            }
        }
        
        public BaseLayer.DI.Document_LinesAdditionalExpenses Expenses
        {
            get
            {
                // The expenses collection follows the same pattern and is cached in the expenses
                // field.
                if (expenses == null)
                {
                    expenses = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Document_LinesAdditionalExpenses>(document_lines.Expenses, this);
                    this.disposables.Add(new DisposeDecriptor() { BaseObject = expenses, GetOriginSAPValueMethod = () => { return document_lines.Expenses; }, NameProperty = "Expenses" });
                }
                return expenses;
            }
        }
    }
}
