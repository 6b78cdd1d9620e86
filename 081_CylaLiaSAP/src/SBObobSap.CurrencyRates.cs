/*
 * Exposes the SAP business-object helper's currency and index-rate queries through the wrapper
 * layer, all four methods following the same pattern. Each calls the underlying sbobob COM object,
 * wraps the returned SAPbobsCOM recordset with this object as owner, and adds the wrapper to the
 * shared disposables list with a lambda that repeats the same call and the method's name. Only
 * then does it call Execute with that name and return the wrapper as this layer's Recordset type.
 */
#region

using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using NLog;
using PostSharp.Patterns.Diagnostics;

#endregion

namespace CylaLia.SAP
{
    internal partial class SBObobSap : BaseCOMBridge, SBObob
    {
        #region Class Methods

        public Recordset GetSystemCurrency()
        {
            // The COM query runs once here, and its result is what gets wrapped; the lambda
            // registered below would issue the query again rather than reuse this result.
            var wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.Recordset>(sbobob.GetSystemCurrency(), this);
            this.disposables.Add(new DisposeDecriptor
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = () => sbobob.GetSystemCurrency(),
                NameMethod = "GetSystemCurrency",
            });
            this.Execute(OriginalSapObject, "GetSystemCurrency");
            // The cast targets the Recordset type of this layer, not the raw SAPbobsCOM recordset
            // that was wrapped.
            return (Recordset)wrapper;
        }

        public Recordset GetLocalCurrency()
        {
            var wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.Recordset>(sbobob.GetLocalCurrency(), this);
            this.disposables.Add(new DisposeDecriptor
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = () => sbobob.GetLocalCurrency(),
                NameMethod = "GetLocalCurrency",
            });
            this.Execute(OriginalSapObject, "GetLocalCurrency");
            return (Recordset)wrapper;
        }

        public Recordset GetCurrencyRate(string Currency, DateTime Date)
        {
            {
                // The lambda below captures these copies, so a repeated call uses the same
                // currency and date as the one made now.
                string Currency1 = Currency;
                DateTime Date1 = Date;
                var wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.Recordset>(sbobob.GetCurrencyRate(Currency1, Date1), this);
                this.disposables.Add(new DisposeDecriptor
                {
                    BaseObject = wrapper,
                    GetOriginSAPValueMethod = () => sbobob.GetCurrencyRate(Currency1, Date1),
                    NameMethod = "GetCurrencyRate",
                });
                this.Execute(OriginalSapObject, "GetCurrencyRate");
                return (Recordset)wrapper;
            }
        }

        public Recordset GetIndexRate(string Index, DateTime Date)
        {
            {
                // As in GetCurrencyRate, the lambda captures these copies so a repeated query uses
                // the same index and date.
                string Index1 = Index;
                DateTime Date1 = Date;
                var wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.Recordset>(sbobob.GetIndexRate(Index1, Date1), this);
                this.disposables.Add(new DisposeDecriptor
                {
                    BaseObject = wrapper,
                    GetOriginSAPValueMethod = () => sbobob.GetIndexRate(Index1, Date1),
                    NameMethod = "GetIndexRate",
                });
                this.Execute(OriginalSapObject, "GetIndexRate");
                return (Recordset)wrapper;
            }
        }

        #endregion
    }
}
