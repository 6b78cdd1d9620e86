/*
 * Runs add, update, remove and key lookup against the chart-of-accounts object stored by
 * SetOriginalSapObject, which must run first. Each call keeps the result, passes OriginalSapObject
 * and the operation name to Execute, then returns it.
 */
using System.Collections.Generic;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class ChartOfAccountsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ChartOfAccounts
    {
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast binds Add, Update, Remove and GetByKey at run time, so an object
            // without them fails only when one is called.
            chartofaccounts = (dynamic)newObject;
        }

        #region Add Region
        //method return value: int MethodResult
        //method parameters: 
        private int AddAccount()
        {

            int MethodResult = chartofaccounts.Add();

            // Execute runs whatever Add returned, including a nonzero result.
            Execute(OriginalSapObject, "Add");
            return MethodResult;
        }
        #endregion

        #region GetByKey Region
        private sealed class AccountKeyLookup
        {
            public ChartOfAccountsSap Owner;
            public string AccountCode;

            /// <summary>
            /// Owner and AccountCode must both be set first, since a null Owner throws here.
            /// </summary>
            internal bool FindByKey()
            {
                bool MethodResult = Owner.chartofaccounts.GetByKey(AccountCode);
                Owner.Execute(Owner.OriginalSapObject, "GetByKey");
                return MethodResult;
            }
        }
        #endregion

        #region Update Region
        //method return value: int MethodResult
        //method parameters: 
        private int UpdateAccount()
        {

            int MethodResult = chartofaccounts.Update();
            Execute(OriginalSapObject, "Update");
            return MethodResult;
        }
        #endregion

        #region Remove Region
        //method return value: int MethodResult
        //method parameters: 
        private int RemoveAccount()
        {

            int MethodResult = chartofaccounts.Remove();

            Execute(OriginalSapObject, "Remove");
            return MethodResult;
        }
        #endregion
    }
}
