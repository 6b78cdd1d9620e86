/*
 * Exposes an alert flag and several item-group account fields as properties that read and write
 * straight through to the wrapped itemgroups object, holding no state of their own. The account
 * strings pass through unchanged; only the alert flag is converted between the layer's own yes/no
 * enum and the SAP one, on every access.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using IBaseSap = CylaLia.BaseLayer.IBaseSap;

namespace CylaLia.SAP
{
    internal partial class ItemGroupsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ItemGroups, IDisposable, IBaseSap
    {
        /// <summary>
        /// Converts on every access in both directions, so a value set here is read back only after
        /// two conversions: out to the SAP enum, then back again.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum Alert
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(itemgroups.Alert);
            }

            set
            {
                itemgroups.Alert = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// The account strings below are not checked here; whatever is assigned, null included,
        /// goes straight to itemgroups.
        /// </summary>
        public string WIPMaterialAccount
        {
            get
            {
                return itemgroups.WIPMaterialAccount;
            }

            set
            {
                itemgroups.WIPMaterialAccount = value;
            }
        }

        public string ShippedGoodsAccount
        {
            get
            {
                return itemgroups.ShippedGoodsAccount;
            }

            set
            {
                itemgroups.ShippedGoodsAccount = value;
            }
        }

        public string ExemptRevenuesAccount
        {
            get
            {
                return itemgroups.ExemptRevenuesAccount;
            }

            set
            {
                itemgroups.ExemptRevenuesAccount = value;
            }
        }

        public string DecreasingAccount
        {
            get
            {
                return itemgroups.DecreasingAccount;
            }

            set
            {
                itemgroups.DecreasingAccount = value;
            }
        }

        public string VATInRevenueAccount
        {
            get
            {
                return itemgroups.VATInRevenueAccount;
            }

            set
            {
                itemgroups.VATInRevenueAccount = value;
            }
        }
    }
}
