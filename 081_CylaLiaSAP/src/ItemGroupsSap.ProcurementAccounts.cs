/*
 * Exposes procurement and account settings of an item group by passing each get and set straight
 * through to the wrapped itemgroups object, with no validation or caching. Only ProcurementMethod
 * changes its value on the way, converting between this library's enum and the SAPbobsCOM enum.
 */
using System.Linq.Expressions;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.BaseCom;
namespace CylaLia.SAP
{
internal partial class ItemGroupsSap : BaseCOMBridge, ItemGroups
    {

        public int OrderInterval { get => itemgroups.OrderInterval;
            set => itemgroups.OrderInterval = value;
        }
        /// <summary>
        /// Account values are plain strings passed on unchecked, so a null or empty value reaches
        /// itemgroups as given.
        /// </summary>
        public string ExchangeRateDifferencesAccount { get => itemgroups.ExchangeRateDifferencesAccount;
            set => itemgroups.ExchangeRateDifferencesAccount = value;
        }
        public string IncreasingAccount { get => itemgroups.IncreasingAccount;
            set => itemgroups.IncreasingAccount = value;
        }

        public string StockInflationOffsetAccount { get => itemgroups.StockInflationOffsetAccount;
            set => itemgroups.StockInflationOffsetAccount = value;
        }

        /// <summary>
        /// Reads convert the SAPbobsCOM value to this library's BoProcurementMethod, and writes
        /// convert back, both through Wrapper.Wrapper.ConvertEnum.
        /// </summary>
        public BoProcurementMethod ProcurementMethod
        {
            get => Wrapper.Wrapper.ConvertEnum<BoProcurementMethod>(itemgroups.ProcurementMethod);
            set => itemgroups.ProcurementMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoProcurementMethod>(value);
        }

        public string PurchaseOffsetAccount { get => itemgroups.PurchaseOffsetAccount;
            set => itemgroups.PurchaseOffsetAccount = value;
        }
    }
}
