/*
 * Prepares a UDO bean for an update made from a form, and deletes records or reports the key of
 * the last added one through the DI API general service. Both LoadToFormBeforeUpdate overloads
 * check the form's business object type against UDOCode, call SetDbVer, add a row to each child
 * collection whose last row is filled, run BeforeUpdate, and then write the bean into the form
 * with RaiseEvents off. Delete wraps the general service call between CanDelete and AfterDelete.
 * GetLastObjectCodeInternal reads the key from addeddataParams.
 */
using CylaLia.Core;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.UI.Disposable.Form;
using CylaLia.Core.UI.Events.Helpers;
using CylaLia.ProcessForce.API.Exceptions;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using System;
using System.Reflection;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        #region LoadBefore
        public bool LoadToFormBeforeUpdate(SAPbouiCOM.Form frm)
        {
            try
            {
                // This throw is in the outer try, so the inner catch never sees it and the outer
                // catch rethrows it: a wrong form type reaches the caller as a UDOException, not
                // as a false return.
                if (!frm.BusinessObject.Type.Equals(UDOCode))
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("mwi33"), UDOCode);
                }
                try
                {
                    SetDbVer();
                    LoadedFromUI = true;

                    foreach (var childKey in ChildDictionary.Values)
                    {
                        // Only the last row of each child collection is checked, and at most one
                        // row is added per collection. For example, three filled rows become three
                        // filled rows plus one new row.
                        if ((Childs[childKey].Childs[Childs[childKey].Count - 1] as ChildBeans).IsRowFilled())
                        {
                            Childs[childKey].Add();
                        }
                    }
                    // A false result returns before RaiseEvents is cleared, and the finally block
                    // still sets it to true.
                    if (!this.BeforeUpdate())
                        return false;


                    // Events stay off while the bean writes into the form. The finally block turns
                    // them back on whether the load returns or throws.
                    this.RaiseEvents = false;
                    // NewMechanism chooses which of the two loaders fills the form, and both
                    // receive true as their second argument.
                    if (NewMechanism)
                    {
                        LoadToFormBodyNewMethodology(frm, true);
                    }
                    else
                    {
                        LoadToFromBodyNew(frm, true);
                    }
                    return true;
                }
                catch (Exception e)
                {
                    // The exact type comparison means only a UDOException itself becomes a status
                    // bar error with a false result. Subclasses and all other exceptions are
                    // wrapped in a plain Exception that keeps the message and the inner exception.
                    if (e.GetType() == typeof(UDOException))
                    {
                        _Error = e.Message;
                        StatusBarMessageHolder.Instance.SetStatusBarMessage(_Error, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
                        return false;
                    }
                    else
                    {
                        throw new System.Exception(e.Message, e);
                    }

                }
                finally
                {
                    this.RaiseEvents = true;
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Follows the same steps as the SAPbouiCOM.Form overload, but reads the business object
        /// from a DisposableForm and passes that form to the loaders.
        /// </summary>
        public bool LoadToFormBeforeUpdate(DisposableForm form)
        {
            try
            {
                if (!form.BusinessObject.Type.Equals(UDOCode))
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("mwi33"), UDOCode);
                }
                try
                {
                    SetDbVer();
                    LoadedFromUI = true;

                    foreach (var childKey in ChildDictionary.Values)
                    {
                        if ((Childs[childKey].Childs[Childs[childKey].Count - 1] as ChildBeans).IsRowFilled())
                        {
                            Childs[childKey].Add();
                        }
                    }
                    if (!this.BeforeUpdate())
                        return false;


                    this.RaiseEvents = false;
                    if (NewMechanism)
                    {
                        LoadToFormBodyNewMethodology(form, true);
                    }
                    else
                    {
                        LoadToFromBodyNew(form, true);
                    }
                    return true;
                }
                catch (Exception e)
                {
                    if (e.GetType() == typeof(UDOException))
                    {
                        _Error = e.Message;
                        StatusBarMessageHolder.Instance.SetStatusBarMessage(_Error, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
                        return false;
                    }
                    else
                    {
                        throw new System.Exception(e.Message, e);
                    }

                }
                finally
                {
                    this.RaiseEvents = true;
                }

            }
            catch (Exception)
            {
                throw;
            }
        }


#endregion
        /// <summary>
        /// Returns 0 after the service deletes the record, with AfterDelete(true), and -1 when
        /// CanDelete refuses, with AfterDelete(false). If the service call throws, AfterDelete is
        /// skipped and the exception propagates once the COM objects are released.
        /// </summary>
        public virtual int Delete()
        {
            try
            {
                if (CanDelete())
                {
                    var x = CylaLia.Core.Connection.ConnectionHolder.GetCompany(this.Token).GetCompanyService();
                    var y = x.GetGeneralService(UDOCode);

                    var @params = getParams();
                    try
                    {
                        y.Delete(@params);

                        AfterDelete(true);
                        return 0;
                    }
                    finally
                    {
                        // Releases the objects in reverse order of acquisition (params, general
                        // service, company service), and does so even when Delete throws.
                        Memory.ReleaseComObject(@params);
                        Memory.ReleaseComObject(y);
                        Memory.ReleaseComObject(x);
                    }
                }
                AfterDelete(false);

                return -1;
            }
            catch (Exception)
            {
                throw;
            }

        }
       


        public dynamic GetLastObjectCode()
        {
            try
            {
                // Returns whatever addedKey holds, without querying the database.
                return this.addedKey; 
            }
            catch (Exception)
            {

                throw;
            }
        }
        public dynamic GetLastObjectCodeInternal()
        {
            try
            {
                // When no add parameters were kept, the result is an empty string rather than a
                // key.
                if (addeddataParams==null) return string.Empty;

                // Document UDOs are keyed by DocEntry, which is converted to int. Other UDO types
                // return the Code property as read.
                if (this.DocumentType==UDOTypes.Document) 
                {
                    var dto_object = addeddataParams.GetProperty("DocEntry");
                    return Convert.ToInt32(dto_object);
                }
                else 
                {
                    var dto_object = addeddataParams.GetProperty("Code");
                    return dto_object;
                }
            }
            catch (Exception)
            {

                throw;
            }
            finally 
            {
                // The finally block runs on every path, including the early empty-string return.
                Memory.ReleaseComObject(addeddataParams);
            }
        }
    }
}
