/*
 * Forwards administration settings from the SAPbobsCOM admininfo object through the base layer's
 * AdminInfo interface. The alternative document names pass straight through in both directions.
 * The stock alert type is translated between the base layer enum and the SAPbobsCOM enum on every
 * read and write.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using NLog;
    using PostSharp.Patterns.Diagnostics;
    using SAPbobsCOM;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;

    internal partial class AdminInfoSap : BaseCOMBridge, IDisposable, CylaLia.BaseLayer.DI.AdminInfo, IBaseSap
    {
        /// <summary>
        /// Like the other alternative-name properties, this keeps no state of its own: each get and
        /// set goes directly to admininfo.
        /// </summary>
        public string AltNameforCreditMemo
        {
            get
            {
                return this.admininfo.AltNameforCreditMemo;
            }
            set
            {
                this.admininfo.AltNameforCreditMemo = value;
            }
        }

        public string AltNameForGoodsReceipt
        {
            get
            {
                return this.admininfo.AltNameForGoodsReceipt;
            }
            set
            {
                this.admininfo.AltNameForGoodsReceipt = value;
            }
        }

        public string AltNameForGoodsReturn
        {
            get
            {
                return this.admininfo.AltNameForGoodsReturn;
            }
            set
            {
                this.admininfo.AltNameForGoodsReturn = value;
            }
        }

        public string AltNameForPurchase
        {
            get
            {
                return this.admininfo.AltNameForPurchase;
            }
            set
            {
                this.admininfo.AltNameForPurchase = value;
            }
        }

        public CylaLia.BaseLayer.DI.BoAlertTypeforWHStockEnum AlertTypeforWHStock
        {
            get
            {
                // The generic argument picks the direction of conversion; here the SAPbobsCOM
                // value becomes the base layer enum.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoAlertTypeforWHStockEnum>(this.admininfo.AlertTypeforWHStock);
            }
            set
            {
                // This is the reverse conversion, so a base layer value is stored in admininfo as
                // the SAPbobsCOM enum.
                this.admininfo.AlertTypeforWHStock = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoAlertTypeforWHStockEnum>(value);
            }
        }
    }
}
