/*
 * Exposes fields of a wrapped SAPbobsCOM document line, held in document_lines, through the
 * base-layer Document_Lines interface. String properties read and write the COM line directly.
 * Enum properties convert between the base-layer and SAPbobsCOM enum types in both directions via
 * Wrapper.ConvertEnum. GeneratedAssets is wrapped once on first access, cached, and registered in
 * the shared disposables list.
 */
using System;
using CylaLia.SAP.Wrapper;
using BaseLayer = CylaLia.BaseLayer;
using SAPbobsCOM;
using DiC = CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class Document_LinesSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Document_Lines, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        #region Document_Lines Members
        public BaseLayer.DI.BoYesNoEnum FreeOfChargeBP
        {
            get
            {
                // Maps the COM enum to the base-layer enum of the same name; the setter below
                // performs the reverse conversion.
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(this.document_lines.FreeOfChargeBP);
            }
            set
            {
                this.document_lines.FreeOfChargeBP = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BaseLayer.DI.GeneratedAssets GeneratedAssets
        {
            get
            {
                // Lazy initialisation: the wrapper is built only on the first read, and every
                // later read returns the cached generatedassets instance.
                if (generatedassets == null)
                {
                    generatedassets = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.GeneratedAssets>(document_lines.GeneratedAssets, this);
                    // The descriptor keeps the wrapper together with a lambda that re-reads
                    // document_lines.GeneratedAssets, labelled by the property name.
                    this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = generatedassets, GetOriginSAPValueMethod = () => { return document_lines.GeneratedAssets; }, NameProperty = "GeneratedAssets" });
                }


                return generatedassets;
            }
        }

        /// <summary>
        /// Passes the string straight through to the COM line, with no conversion or checks in this
        /// layer.
        /// </summary>
        public string ExpenseType
        {
            get
            {
                return this.document_lines.ExpenseType;
            }
            set
            {
                this.document_lines.ExpenseType = value;
            }
        }

        public string ReceiptNumber
        {
            get
            {
                return this.document_lines.ReceiptNumber;
            }
            set
            {
                this.document_lines.ReceiptNumber = value;
            }
        }

        public BaseLayer.DI.BoExpenseOperationTypeEnum ExpenseOperationType
        {
            get
            {
                // Uses the same two-way enum conversion as FreeOfChargeBP.
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoExpenseOperationTypeEnum>(this.document_lines.ExpenseOperationType);
            }
            set
            {
                this.document_lines.ExpenseOperationType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoExpenseOperationTypeEnum>(value);
            }
        }

        public string FederalTaxID
        {
            get
            {
                return this.document_lines.FederalTaxID;
            }
            set
            {
                this.document_lines.FederalTaxID = value;
            }
        }

        #endregion
    }
}
