/*
 * Copies the bean's header and child-row values onto an open SAP Business One UI form, in parallel
 * variants for a DisposableForm wrapper and a raw SAPbouiCOM.Form. Each public LoadToForm checks
 * that the form's business object type equals UDOCode, adds a row to any child collection whose
 * last row is filled, and calls BeforeLoadToForm. It then writes the values with RaiseEvents off
 * and calls AfterLoadToForm. NewMechanism picks the body routine, which sends each child's rows
 * either to a matrix or to DB data source lines, then clears the child's master line number and
 * RemovedLines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.Translations;
using CylaLia.Core.UI.Disposable.Controls;
using CylaLia.Core.UI.Disposable.Form;
using CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        public virtual void LoadToForm(DisposableForm form)
        {
            // Set before the type check, so the flag stays true even when the check throws.
            LoadedFromUI = true;
            if (!form.BusinessObject.Type.Equals(UDOCode))
                throw new UDOException(Translation.GetTranslatedMessage("mwi33"), UDOCode);

            try
            {
                foreach (string childName in ChildDictionary.Values)
                {
                    // Only the last row of each child is inspected, and a row is added only when
                    // that last row is filled.
                    if ((Childs[childName].Childs[Childs[childName].Count - 1] as ChildBeans).IsRowFilled())
                    {
                        Childs[childName].Add();
                    }
                }

                BeforeLoadToForm(form);
                // Switched off after BeforeLoadToForm, so that hook still runs with events on; the
                // finally block turns events back on even when loading fails.
                RaiseEvents = false;
                if (NewMechanism)
                {
                    LoadToFormBodyNewMethodology(form, false);
                }
                else
                {
                    LoadToFromBodyNew(form, false);
                }
                AfterLoadToForm(form);
            }
            catch (Exception ex)
            {
                // Every exception, including a UDOException thrown inside, is rewrapped with the
                // same message and the original as inner exception.
                throw new UDOException(ex.Message, ex);
            }
            finally
            {
                RaiseEvents = true;
            }
        }

        /// <summary>
        /// Same sequence as the DisposableForm overload, applied to a raw UI form.
        /// </summary>
        public virtual void LoadToForm(SAPbouiCOM.Form frm)
        {
            LoadedFromUI = true;
            if (!frm.BusinessObject.Type.Equals(UDOCode))
                throw new UDOException(Translation.GetTranslatedMessage("mwi33"), UDOCode);

            try
            {
                foreach (string childName in ChildDictionary.Values)
                {
                    if ((Childs[childName].Childs[Childs[childName].Count - 1] as ChildBeans).IsRowFilled())
                    {
                        Childs[childName].Add();
                    }
                }

                BeforeLoadToForm(frm);
                RaiseEvents = false;
                if (NewMechanism)
                {
                    LoadToFormBodyNewMethodology(frm, false);
                }
                else
                {
                    LoadToFromBodyNew(frm, false);
                }
                AfterLoadToForm(frm);
            }
            catch (Exception ex)
            {
                throw new UDOException(ex.Message, ex);
            }
            finally
            {
                RaiseEvents = true;
            }
        }

        /// <summary>
        /// Loads only the parts named in itemstoLoad: "header" saves the header fields and user
        /// data source values, and a child key loads that child. With {"header"}, every child is
        /// skipped, yet RemovedLines is still cleared.
        /// </summary>
        protected void LoadToFormBodyNewMethodology(SAPbouiCOM.Form frm, string[] itemstoLoad, bool RemoveEmptyRows)
        {
            var a = frm.Items;
            var udsDataHolder = new UDSDataHolder(frm.DataSources.UserDataSources);
            if (itemstoLoad.Contains("header"))
            {
                this.FieldDictionary.SaveValues();
                this.FieldDictionary.SaveUDSValues(udsDataHolder);
            }

            foreach (KeyValuePair<string, ChildBeans> po in Childs)
            {
                if (itemstoLoad.Contains(po.Key))
                {

                    SAPbouiCOM.Matrix backdrop = null;
                    bool extendedMatrix = false;
                    try
                    {
                        // With an entry for this form type, only the children listed there use a
                        // matrix, taken from the child's DataManager extended object; unlisted
                        // children go to DB data source lines. Without an entry, the matrix is the
                        // form item whose id equals the child key.
                        if (MatrixInformation != null && MatrixInformation.ContainsKey(frm.TypeEx))
                        {
                            var item = po.Value.FieldDictionary.DataManager;
                            if (MatrixInformation[frm.TypeEx].Contains(po.Key))
                            {
                                backdrop = po.Value.FieldDictionary.DataManager.GetExtendedObject() as SAPbouiCOM.Matrix;
                                extendedMatrix = true;
                            }
                            else
                            {
                                extendedMatrix = false;
                            }

                        }
                        else
                        {
                            backdrop = a.Item(po.Key).Specific;
                            extendedMatrix = true;
                        }

                    }
                    catch { }

                    // Lookup errors are swallowed; if one is thrown before the flag is set,
                    // extendedMatrix stays false and the child takes the DB data source path.
                    if (extendedMatrix)
                    {
                        LoadToFormMatrixLines(RemoveEmptyRows, udsDataHolder, po, backdrop);
                    }
                    else
                    {
                        LoadToDbDataSourceLines(RemoveEmptyRows, po);
                    }

                    // Cleared after each loaded child, so later loads start without a master line
                    // number.
                    po.Value.MasterBean.ClearMasterLineNum();
                }

            }
            // Emptied once after all children, whichever items were selected.
            RemovedLines.Clear();
        }

        /// <summary>
        /// Unlike the filtered overload, this one always saves the header and processes every
        /// child.
        /// </summary>
        protected void LoadToFormBodyNewMethodology(DisposableForm form, bool RemoveEmptyRows)
        {
            // DIMode blocks UI loading and raises a UDOException carrying UdoTableName.
            if (DIMode)
                throw new UDOException("Load From Form was Not called before Load To Form", this.UdoTableName);

            this.FieldDictionary.SaveValues();
            var udsDataHolder = new DisposableUDSDataHolder(form.DataSources.UserDataSources);
            this.FieldDictionary.SaveUDSValues(udsDataHolder);

            foreach (KeyValuePair<string, ChildBeans> po in Childs)
            {
                DisposableMatrix disposableMatrix = null;
                bool extendedMatrix = false;
                try
                {
                    if (MatrixInformation != null && MatrixInformation.ContainsKey(form.TypeEx))
                    {
                        if (MatrixInformation[form.TypeEx].Contains(po.Key))
                        {
                            // The as cast yields null when the item is not a DisposableMatrix, yet
                            // extendedMatrix is still set true, so null reaches
                            // LoadToFormMatrixLines.
                            disposableMatrix = form.Items.Item(po.Key).Specific as DisposableMatrix;
                            extendedMatrix = true;
                        }
                        else
                        {
                            extendedMatrix = false;
                        }

                    }
                    else
                    {
                        disposableMatrix = form.Items.Item(po.Key).Specific as DisposableMatrix;
                        extendedMatrix = true;
                    }

                }
                catch { }

                if (extendedMatrix)
                {
                    LoadToFormMatrixLines(RemoveEmptyRows, udsDataHolder, po, disposableMatrix);
                }
                else
                {
                    LoadToDbDataSourceLines(RemoveEmptyRows, po);
                }

                po.Value.MasterBean.ClearMasterLineNum();
            }

            RemovedLines.Clear();
        }
    }
}
