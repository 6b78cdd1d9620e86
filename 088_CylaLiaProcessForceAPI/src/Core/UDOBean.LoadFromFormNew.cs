/*
 * Loads a UDO bean's header table and all its child tables from an SAP Business One UI form's
 * DBDataSources, with DIMode switched off. Each method binds a data manager to the header table
 * "@"+TableName. It then walks every ChildDictionary entry, builds a fresh RowManager, and chains
 * one child bean per data-source row, so OriginalRows maps each row index to its bean. LoadFromXml
 * extracts through UIXmlDataExchangeManager. The LoadFromFormNew overloads use
 * ExchangeUIDataManager and first flush any matrix tied to the child so screen edits reach the
 * data source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core.Structures;
namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean, System.IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        /// <summary>
        /// Load datatable from form
        /// </summary>
        /// <param name="form"></param>
        protected void LoadFromXml(SAPbouiCOM.Form form)
        {
            var source = form.DataSources.DBDataSources;
            DIMode = false;
            var xml = new UIXmlDataExchangeManager("@" + TableName);
            xml.ExtractData(source);
            FieldDictionary.DataManager = xml;
            // The header counts as an existing row. NewRow and Clean are applied after the new
            // manager is assigned, so they act on the form-backed source.
            FieldDictionary.DataManager.NewRow = false;
            FieldDictionary.Clean();
            RemovedLines.Clear();
            // Keys are child table names without the "@" prefix, and values are the keys into
            // Childs.
            foreach (var childName in ChildDictionary)
            {
                var childSource = source.Item("@" + childName.Key);
                // Resets the data source cursor to the first row before its size and values are
                // read.
                childSource.Offset = 0;
                var childBean = Childs[(string)childName.Value];

                var childXML = new UIXmlDataExchangeManager("@" + childName.Key);
                childXML.ExtractData(source);
                childXML.RowIndex = 0;
                var rowManager = new RowManager();
                childBean.RowManager = rowManager;
                // Row 0 is always the child bean already held in Childs. Beans for later rows are
                // chained onto it in the loop below.
                rowManager.OriginalRows = new Dictionary<int, ChildBeans>(1);
                rowManager.OriginalRows.Add(0, childBean);
                childBean.FieldDictionary.DataManager = childXML;
                var size = childSource.Size;
                // An empty child table (Size 0) leaves row 0 marked as a new, unsaved line.
                childBean.FieldDictionary.DataManager.NewRow = size == 0 ? true : false;
                if (!childBean.FieldDictionary.DataManager.NewRow && size == 1)
                {
                    // A single row whose stored U_LineNum is "0" is treated as a placeholder and
                    // marked new. For example, Size 1 with U_LineNum "0" gives NewRow true, while
                    // U_LineNum "3" keeps it false.
                    if (childBean.FieldDictionary["U_LineNum"].GetOriginalVaueFromDataSource() == "0")
                        childBean.FieldDictionary.DataManager.NewRow = true;
                }
                // childBean advances to the newly added current child on each pass, so every bean
                // extends from the latest one. With Size 3, two InternalAdd calls run and
                // OriginalRows ends with keys 0, 1 and 2.
                for (var i = 1; i < size; i++)
                {
                    childBean.InternalAdd();
                    childBean.SetCurrentLine(i);
                    childBean = childBean.CurrentChild as ChildBeans;
                    // Points the new bean's manager at its own row and marks it as loaded from
                    // storage.
                    childBean.FieldDictionary.DataManager.RowIndex = i;
                    childBean.FieldDictionary.DataManager.NewRow = false;
                    rowManager.OriginalRows.Add(i, childBean);
                }
            }
        }
        protected void LoadFromFormNew(SAPbouiCOM.Form frm)
        {
            DIMode = false;
            var Items = frm.Items;
            var source = frm.DataSources.DBDataSources;
            var headerManager = new ExchangeUIDataManager("@" + this.TableName);
            headerManager.BindDBDataSource(source);
            FieldDictionary.DataManager = headerManager;
            FieldDictionary.DataManager.NewRow = false;
            FieldDictionary.Clean();
            this.RemovedLines.Clear();
            foreach (var child in ChildDictionary)
            {
                SAPbouiCOM.Matrix mtx = null;
                try
                {
                    // When MatrixInformation has an entry for this form type, only children listed
                    // there are looked up as matrices. When there is no entry, every child's item
                    // is tried.
                    if (MatrixInformation != null && MatrixInformation.ContainsKey(frm.TypeEx))
                    {
                        if (MatrixInformation[frm.TypeEx].Contains(child.Value))
                        {
                            mtx = Items.Item(child.Value).Specific;
                        }
                    }
                    else
                    {
                        mtx = Items.Item(child.Value).Specific;
                    }
                }
                catch
                {

                }
                // Any failure in the lookup above leaves mtx null, and the child is then loaded
                // straight from its data source without a flush. Flushing before reading Size
                // ensures rows added or edited in the matrix are counted.
                if (mtx != null)
                    mtx.FlushToDataSource();
                var tableSource = source.Item("@" + child.Key);
                tableSource.Offset = 0;
                var childBean = this.Childs[child.Value];
                var xml = new ExchangeUIDataManager(child.Key, mtx);
                xml.DBDataSource = tableSource;
                xml.RowIndex = 0;
                // Only this overload clears the child's master line number before its rows are
                // rebuilt.
                childBean.ClearMasterLineNum();
                var rowManager = new RowManager();
                childBean.RowManager = rowManager;
                rowManager.OriginalRows = new Dictionary<int, ChildBeans>();
                rowManager.OriginalRows.Add(0, childBean);
                childBean.FieldDictionary.DataManager = xml;
                var size = tableSource.Size;
                childBean.FieldDictionary.DataManager.NewRow = size == 0 ? true : false;
                if (!childBean.FieldDictionary.DataManager.NewRow && size == 1)
                {
                    if (childBean.FieldDictionary["U_LineNum"].GetOriginalVaueFromDataSource() == "0")
                        childBean.FieldDictionary.DataManager.NewRow = true;
                }
                for (var i = 1; i < size; i++)
                {
                    childBean.InternalAdd();
                    childBean.SetCurrentLine(i);
                    childBean = childBean.CurrentChild as ChildBeans;
                    childBean.FieldDictionary.DataManager.RowIndex = i;
                    childBean.FieldDictionary.DataManager.NewRow = false;
                    rowManager.OriginalRows.Add(i, childBean);
                }
            }
        }
        public virtual void LoadFromFormNew(SAPbouiCOM.Form frm, bool ForceGelAllFields)
        {
            // This overload resets the field dictionary up front, instead of cleaning it after
            // binding.
            FieldDictionary.Reset();
            DIMode = false;
            var Items = frm.Items;
            // Add mode maps to Add, and any other form mode maps to Update.
            SupportedMethod = frm.Mode == SAPbouiCOM.BoFormMode.fm_ADD_MODE ? SupporteMethod.Add : SupporteMethod.Update;

            var source = frm.DataSources.DBDataSources;
            SAPbouiCOM.DBDataSource tableSource;
            var headerManager = new ExchangeUIDataManager("@" + this.TableName);
            headerManager.BindDBDataSource(source);
            FieldDictionary.DataManager = headerManager;
            FieldDictionary.DataManager.NewRow = false;
            // When ForceGelAllFields is set, every field is read eagerly from the bound data
            // source. This happens for the header here, for row 0 below, and for each added row in
            // the loop.
            if (ForceGelAllFields)
                FieldDictionary.GetAllValuesFromUnderlyingDataSource(false);
            this.RemovedLines.Clear();
            foreach (var child in ChildDictionary)
            {
                SAPbouiCOM.Matrix mtx = null;
                try
                {
                    if (MatrixInformation != null && MatrixInformation.ContainsKey(frm.TypeEx))
                    {
                        if (MatrixInformation[frm.TypeEx].Contains(child.Value))
                        {
                            mtx = Items.Item(child.Value).Specific;
                        }
                    }
                    else
                    {
                        mtx = Items.Item(child.Value).Specific;
                    }
                }
                catch
                {

                }
                if (mtx != null)
                    mtx.FlushToDataSource();
                tableSource = source.Item("@" + child.Key);
                tableSource.Offset = 0;
                var childBean = this.Childs[(string)child.Value];
                var xml = new ExchangeUIDataManager((string)child.Key, mtx);
                xml.DBDataSource = tableSource;
                xml.RowIndex = 0;
                var rowManager = new RowManager();
                childBean.RowManager = rowManager;
                rowManager.OriginalRows = new Dictionary<int, ChildBeans>();
                rowManager.OriginalRows.Add(0, childBean);
                childBean.FieldDictionary.DataManager = xml;
                var size = tableSource.Size;
                childBean.FieldDictionary.DataManager.NewRow = size == 0 ? true : false;
                if (!childBean.FieldDictionary.DataManager.NewRow && size == 1)
                {
                    if (childBean.FieldDictionary["U_LineNum"].GetOriginalVaueFromDataSource() == "0")
                        childBean.FieldDictionary.DataManager.NewRow = true;
                }
                // Runs after NewRow is decided, so row 0's values are read with its final new or
                // existing state.
                if (ForceGelAllFields)
                    childBean.FieldDictionary.GetAllValuesFromUnderlyingDataSource(false);
                for (var i = 1; i < size; i++)
                {
                    childBean.InternalAdd();
                    childBean.SetCurrentLine(i);
                    childBean = childBean.CurrentChild as ChildBeans;
                    childBean.FieldDictionary.DataManager.RowIndex = i;
                    childBean.FieldDictionary.DataManager.NewRow = false;
                    rowManager.OriginalRows.Add(i, childBean);
                    // Comes after RowIndex is set to i, so the values read belong to row i and not
                    // to the previous row.
                    if (ForceGelAllFields)
                        childBean.FieldDictionary.GetAllValuesFromUnderlyingDataSource(false);
                }
            }
        }
    }
}
