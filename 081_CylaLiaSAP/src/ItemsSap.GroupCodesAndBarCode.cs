/*
 * Exposes an item's foreign name, item and customs group codes, sales VAT group, barcode and VAT
 * liability as properties that read and write straight through to the items field. Nothing is
 * cached here, so each get returns the wrapped object's current value and each set changes it at
 * once.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    partial class ItemsSap : BaseCOMBridge
      , Items
      , IDisposable
      , IBaseSap
    {
        #region Properties
        public string ForeignName
        {
            get
            {
                return items.ForeignName;
            }
            set
            {
                this.items.ForeignName = value;
            }
        }
        /// <summary>
        /// Group codes pass through unchanged in both directions; no range or existence check
        /// happens here.
        /// </summary>
        public int ItemsGroupCode
        {
            get
            {
                return this.items.ItemsGroupCode;
            }
            set
            {
                this.items.ItemsGroupCode = value;
            }
        }

        public int CustomsGroupCode
        {
            get
            {
                return this.items.CustomsGroupCode;
            }
            set
            {
                this.items.CustomsGroupCode = value;
            }
        }

        public string SalesVATGroup
        {
            get
            {
                return this.items.SalesVATGroup;
            }
            set
            {
                this.items.SalesVATGroup = value;
            }
        }

        public string BarCode { get => this.items.BarCode; set => this.items.BarCode = value; }
        /// <summary>
        /// Two enums named BoYesNoEnum meet here: the property uses the one resolved through this
        /// file's usings, while the wrapped object takes SAPbobsCOM's, so each direction goes
        /// through Wrapper.Wrapper.ConvertEnum.
        /// </summary>
        public BoYesNoEnum VatLiable { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.items.VatLiable); set => this.items.VatLiable = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }

        #endregion
        
    }
}
