/*
 * Supplies overridable empty hooks around form loading, plus after-save hooks that call
 * HandlePrintRequest with the UDO code and document entry once a save succeeds outside an open
 * transaction.
 */
using System;
using CylaLia.Core.UI;
using SAPbouiCOM;
using CylaLia.Core.DI;
using CylaLia.Core.Exceptions;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Aspects;
using PostSharp.Patterns;
using CylaLia.Core.Connection;
using CylaLia.Core.UI.Disposable.Form;
using CylaLia.Core.UI.Disposable;
using CylaLia.LabelPrinting.WebApiClient;
using CylaLia.LabelPrinting.WebApiData;
using Newtonsoft.Json;
using CylaLia.ProcessForce.API.PrintLabels;
using CylaLia.ProcessForce.API.PrintLabels.Data;

namespace CylaLia.ProcessForce.API.Core
{
    abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        /// <summary>
        /// The four load hooks do nothing here, so a derived bean overrides only the stage and form
        /// type it needs.
        /// </summary>
        public virtual void AfterLoadToForm(CylaLia.Core.UI.Disposable.Form.DisposableForm frm)
        {
        }

        public virtual void AfterLoadToForm(SAPbouiCOM.Form frm, string[] cls)
        {
        }

        public virtual void BeforeLoadToForm(SAPbouiCOM.Form frm)
        {
        }

        public virtual void BeforeLoadToForm(CylaLia.Core.UI.Disposable.Form.DisposableForm frm)
        {
        }

        public virtual void AfterAdd(bool sucess)
        {
            // The print request is skipped while Token's connection is inside a transaction, so a
            // failed save sends none.
            if (sucess && !ConnectionHolder.InTransaction(Token))
                HandlePrintRequest(UDOCode, UDOCode, Convert.ToString(getDocEntry()), ActionEnum.Add);
        }

        public virtual void AfterUpdate(bool sucess)
        {
            if (sucess && !ConnectionHolder.InTransaction(Token))
                HandlePrintRequest(UDOCode, UDOCode, Convert.ToString(getDocEntry()), ActionEnum.OnChange);
            // Unlike the print request, this runs after every successful update, even inside a
            // transaction.
            if (sucess)
                UpdateChildLineId();
        }
    }
}
