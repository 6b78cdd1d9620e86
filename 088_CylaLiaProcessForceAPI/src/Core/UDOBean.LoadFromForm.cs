/*
 * Moves data between a business object bean and its SAP Business One UI form. Each LoadFromForm
 * overload checks that the form's business object type matches the bean's UDOCode, marks the bean
 * as loaded from the UI, then picks the old or new loading path by NewMechanism. LoadFromFormNew
 * binds the header field dictionary to the form's DB data sources. For each child table it flushes
 * the matching matrix, binds a data manager to that child's data source and builds one child bean
 * per row, recorded in a RowManager. LoadToFormAfterLoad pushes data the other way while FirstLoad
 * and afterDataLoad are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SAPbobsCOM;
using SAPbouiCOM;
using System.Runtime.CompilerServices;
using CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        public virtual void LoadToFormAfterLoad(Form frm)
        {
            // Both flags are cleared in the finally block, so a failure during filling or loading
            // never leaves them set for later calls.
            FirstLoad = true;
            try
            {
                afterDataLoad = true;
                FillAllUserDataSource(frm);
                LoadToForm(frm);
                AfterLoadToFormAltefDataLoad(frm);
            }
            finally
            {
                FirstLoad = false;
                afterDataLoad = false;
            }
        }

        public virtual void LoadFromForm(CylaLia.Core.UI.Disposable.Form.DisposableForm form)
        {
            LoadedFromUI = true;
            // LoadedFromUI is set before this check, so it stays true even when the type mismatch
            // throws.
            if (!form.BusinessObject.Type.Equals(this.UDOCode))
            {
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("mwi33"), UDOCode);
            }
            if (!NewMechanism) LoadFromFormOld(form);
            else LoadFromFormNew(form);
        }

        public virtual void LoadFromForm(Form frm)
        {
            LoadedFromUI = true;
            if (!frm.BusinessObject.Type.Equals(this.UDOCode))
            {
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("mwi33"), UDOCode);
            }
            if (!NewMechanism) LoadFromFormOld(frm);
            else LoadFromFormNew(frm);
        }

        public virtual void LoadFromForm(Form frm, params string[] itemstoLoad)
        {
            LoadedFromUI = true;
            if (!frm.BusinessObject.Type.Equals(this.UDOCode))
            {
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("mwi33"), UDOCode);
            }
            // The item list is only passed to the old path; the new path always loads every field
            // and child.
            if (!NewMechanism) LoadFromFormOld(frm, itemstoLoad);
            else LoadFromFormNew(frm);
        }

        /// <summary>
        /// Loads data from udo's forms
        /// </summary>
        /// <param name="frm">form to load</param>
        protected void LoadFromFormNew(CylaLia.Core.UI.Disposable.Form.DisposableForm frm)
        {
            CylaLia.Core.UI.Disposable.DataSources.DisposableDbDataSources dbDataSources = frm.DataSources.DBDataSources;
            ExchangeDisposableUIDataManager exchangeDisposableUIDataManager;

            DIMode = false;
            var formItems = frm.Items;

            // The header data source is found by the table name prefixed with "@".
            exchangeDisposableUIDataManager = new ExchangeDisposableUIDataManager("@" + this.TableName);
            exchangeDisposableUIDataManager.BindDBDataSource(dbDataSources);

            this.FieldDictionary.DataManager = exchangeDisposableUIDataManager;
            this.FieldDictionary.DataManager.NewRow = false;
            // Clearing the field dictionary and the removed-line list drops state left over from
            // any earlier load before rebinding.
            FieldDictionary.Clean();
            RemovedLines.Clear();

            foreach (var kvp in ChildDictionary)
            {
                CylaLia.Core.UI.Disposable.Controls.DisposableMatrix mx = null;
                try
                {
                    // When the form type has an entry, only children listed there get a matrix;
                    // otherwise every child item is looked up. Lookup errors are swallowed,
                    // leaving mx null so the child is read from its data source alone.
                    if (MatrixInformation != null && MatrixInformation.ContainsKey(frm.TypeEx))
                    {
                        if (MatrixInformation[frm.TypeEx].Contains(kvp.Value))
                            mx = formItems.Item(kvp.Value).Specific as CylaLia.Core.UI.Disposable.Controls.DisposableMatrix;
                    }
                    else
                        mx = formItems.Item(kvp.Value).Specific as CylaLia.Core.UI.Disposable.Controls.DisposableMatrix;
                }
                catch
                { }
                // Flushing first makes the data source hold the user's pending matrix edits before
                // its rows are read.
                if (mx != null) mx.FlushToDataSource();

                var dbds = dbDataSources.Item("@" + kvp.Key);

                dbds.Offset = 0;

                var child = Childs[kvp.Value];

                var exchangeDisposableUIDataManager2 = new ExchangeDisposableUIDataManager(kvp.Key, mx);
                exchangeDisposableUIDataManager2.DBDataSource = dbds;
                exchangeDisposableUIDataManager2.RowIndex = 0;
                var rowManager = new Structures.RowManager();
                child.RowManager = rowManager;

                rowManager.OriginalRows = new Dictionary<int, ChildBeans>();
                rowManager.OriginalRows.Add(0, child);
                child.FieldDictionary.DataManager = exchangeDisposableUIDataManager2;

                var size = dbds.Size;

                // An empty data source means the first child is a new row. A single row whose
                // U_LineNum is "0" is treated as new as well.
                child.FieldDictionary.DataManager.NewRow = size == 0 ? true : false;
                if (!child.FieldDictionary.DataManager.NewRow && size == 1 && child.FieldDictionary["U_LineNum"].GetOriginalVaueFromDataSource() == "0")
                {
                    child.FieldDictionary.DataManager.NewRow = true;
                }

                // Row 0 reuses the existing child. For size 3, the loop adds children for rows 1
                // and 2, giving OriginalRows keys 0, 1 and 2.
                for (int i = 1; i < size; ++i)
                {
                    child.InternalAdd();
                    child.SetCurrentLine(i);
                    // The variable moves to the newly added child, so the next row index and the
                    // new row state are set on that bean.
                    child = child.CurrentChild as ChildBeans;

                    child.FieldDictionary.DataManager.RowIndex = i;
                    child.FieldDictionary.DataManager.NewRow = false;
                    rowManager.OriginalRows.Add(i, child);
                }
            }
        }
    }
}
