/*
 * Writes a bean's header and child-row values into SAP Business One UI data sources. One path
 * rebuilds a child collection's DBDataSource records from its current children. The other writes
 * header, user data source and child values into a form and its matrices. Both address each
 * child's record and matrix line through its DataManager.RowIndex. Removals run from the highest
 * index down so that earlier deletions don't shift the indexes still pending.
 */
using CylaLia.ProcessForce.API.Core.Structures;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        private void LoadToDbDataSourceLines(bool RemoveEmptyRows, KeyValuePair<string, ChildBeans> item)
        {
            // Children re-read their values from the data source and are flagged as changed only
            // when a row was added to the collection.
            if (item.Value.RowAddedToCollection)
                foreach (var child in item.Value.Childs)
                {
                    var childFieldDict = ((ChildBeans)child).FieldDictionary;
                    childFieldDict.GetAllValuesFromUnderlyingDataSource(true);
                    childFieldDict.SetAllFieldsAsChanged();
                }

            var originalRows = item.Value.RowManager;
            List<IUDOChildBean> childs = item.Value.Childs;
            // With RemoveEmptyRows, unfilled children leave the working list, so their original
            // records are deleted below and they get no new RowIndex.
            if (RemoveEmptyRows)
                childs = item.Value.Childs.Where(f => ((ChildBeans)f).IsRowFilled()).ToList();

            // Records whose original child is no longer in the list are removed from the highest
            // index down. For example, indexes 3 and 1 are removed in that order, so index 1 still
            // points at the intended record. The Size check skips indexes already past the end.
            var toRemove = originalRows.OriginalRows.Where(x => !childs.Contains(x.Value)).Select(x => x.Key).ToArray();
            var orderedCollectionToRemove = toRemove.OrderByDescending(x => x);
            foreach (var toDel in orderedCollectionToRemove)
            {
                if (((DBDataSource)item.Value.FieldDictionary.DataManager.DBDataSource).Size > toDel)
                    ((DBDataSource)item.Value.FieldDictionary.DataManager.DBDataSource).RemoveRecord(toDel);
            }

            var size = ((DBDataSource)item.Value.FieldDictionary.DataManager.DBDataSource).Size;

            for (int i = 0; i < childs.Count; i++)
            {
                // A record is appended when the child is new to the collection, or when it is
                // marked NewRow and is not the first child of a non-empty source. With size 1, a
                // NewRow child at position 0 reuses the existing record, while one at position 1
                // gets an appended record.
                if (!originalRows.OriginalRows.Values.Contains(childs[i]) ||
                    ((((ChildBeans)childs[i]).FieldDictionary.DataManager.NewRow) &&
                     (i > 0 || size == 0)))
                {
                    ((DBDataSource)item.Value.FieldDictionary.DataManager.DBDataSource).InsertRecord(((DBDataSource)item.Value.FieldDictionary.DataManager.DBDataSource).Size);
                    // An appended child that is still unfilled stays marked NewRow, and each
                    // child's RowIndex then becomes its list position.
                    if (!((ChildBeans)childs[i]).IsRowFilled())
                        ((ChildBeans)childs[i]).FieldDictionary.DataManager.NewRow = true;
                }
                ((ChildBeans)childs[i]).FieldDictionary.DataManager.RowIndex = i;
            }
            //fill not DB Datasource properties from  header
            var fields = item.Value.FieldDictionary.GetFieldInformations.Where(x => !string.IsNullOrEmpty(x.RelatedHeaderPropertyName));
            // Header-linked values are written into the collection's own field dictionary, not
            // into each child's.
            if (fields.Any())
            {
                foreach (var notDBDSField in fields)
                {
                    item.Value.FieldDictionary[notDBDSField.DatabasePropertyName].Value =
                            FieldDictionary[notDBDSField.RelatedHeaderPropertyName].Value;
                }
            }

            foreach (var child in childs)
            {
                ((ChildBeans)child).FieldDictionary.SaveValues();
            }

            item.Value.RowManager.OriginalRows.Clear();

            size = ((DBDataSource)item.Value.FieldDictionary.DataManager.DBDataSource).Size;
            // The record map is rebuilt keyed by the new RowIndex. GroupBy keeps the first child
            // when two children share an index, so ToDictionary meets no duplicate key.
            item.Value.RowManager.OriginalRows = childs.GroupBy(x => ((ChildBeans)x).FieldDictionary.DataManager.RowIndex).ToDictionary(x => x.Key, x => (ChildBeans)x.First());
        }

        private void LoadToFormBodyNewMethodologyoff(SAPbouiCOM.Form frm, bool RemoveEmptyRows)
        {
            // Header values and the form's user data sources are saved before any child collection
            // is written.
            FieldDictionary.SaveValues();
            var userDataSourceDataHolder = new UDSDataHolder(frm.DataSources.UserDataSources);
            FieldDictionary.SaveUDSValues(userDataSourceDataHolder);
            foreach (var bean in Childs)
            {
                Matrix matrixItem = null;
                // If no form item matches the collection key, matrixItem stays null and the
                // children are written only to their DBDataSource.
                try
                {
                    matrixItem = frm.Items.Item(bean.Key).Specific as Matrix;
                }
                catch { }
                SAPbouiCOM.UserDataSource rowNumUDS = null;
                if (matrixItem != null && !String.IsNullOrEmpty(bean.Value.RowNumUDS))
                    rowNumUDS = userDataSourceDataHolder.Item(bean.Value.RowNumUDS);

                // Unfilled rows are recorded before writing, because they are deleted only after
                // every child has been written.
                var rowsToRemove = RemoveEmptyRows ? bean.Value.Childs.Where(p => !((ChildBeans)p).IsRowFilled()).Select(p => ((ChildBeans)p).FieldDictionary.DataManager.RowIndex).ToArray() : null;

                foreach (ChildBeans child in bean.Value.Childs)
                {
                    // A record is appended when the child's RowIndex lies beyond the last record;
                    // an empty source receives it at position 0.
                    if ((((DBDataSource)child.FieldDictionary.DataManager.DBDataSource).Size - 1) < child.FieldDictionary.DataManager.RowIndex)
                        ((DBDataSource)child.FieldDictionary.DataManager.DBDataSource).InsertRecord(((DBDataSource)child.FieldDictionary.DataManager.DBDataSource).Size == 0 ? 0 : ((DBDataSource)child.FieldDictionary.DataManager.DBDataSource).Size);
                    // A matrix row is added only when RowIndex equals RowCount, that is, for the
                    // next line.
                    if (matrixItem != null && matrixItem is Matrix && matrixItem.RowCount == child.FieldDictionary.DataManager.RowIndex)
                        ((IMatrix)matrixItem).AddRow(1, child.FieldDictionary.DataManager.RowIndex);

                    ((DBDataSource)child.FieldDictionary.DataManager.DBDataSource).Offset = child.FieldDictionary.DataManager.RowIndex;
                    if (matrixItem != null)
                        matrixItem.GetLineData(child.FieldDictionary.DataManager.RowIndex + 1);

                    // Header-linked fields are copied only into the first row.
                    if (child.FieldDictionary.DataManager.RowIndex == 0)
                    {
                        var fields = child.FieldDictionary.GetFieldInformations.Where(p => !string.IsNullOrEmpty(p.RelatedHeaderPropertyName));
                        if (fields.Any())
                        {
                            foreach (var notDBDSField in fields)
                            {
                                child.FieldDictionary[notDBDSField.DatabasePropertyName].Value = FieldDictionary[notDBDSField.RelatedHeaderPropertyName].Value;
                            }
                        }
                    }

                    child.FieldDictionary.SaveValues();

                    if (matrixItem != null)
                    {
                        ((DBDataSource)child.FieldDictionary.DataManager.DBDataSource).Offset = child.FieldDictionary.DataManager.RowIndex;
                        child.FieldDictionary.SaveUDSValues(userDataSourceDataHolder);
                        if (rowNumUDS != null)
                            rowNumUDS.Value = Convert.ToString(child.FieldDictionary.DataManager.RowIndex + 1);
                        matrixItem.SetLineData(child.FieldDictionary.DataManager.RowIndex + 1);
                    }
                }
                if (RemoveEmptyRows && rowsToRemove != null)
                {
                    var orderedListToDel = rowsToRemove.OrderByDescending(p => p);
                    foreach (var toDel in orderedListToDel)
                    {
                        if (matrixItem != null)
                            matrixItem.DeleteRow(toDel + 1);
                        // Row 0 is deleted from the matrix but stays in the collection.
                        if (toDel != 0)
                            bean.Value.DelRowAtPos(toDel);
                    }
                    // After the deletions, the matrix is flushed back to its data sources.
                    if (matrixItem != null)
                        matrixItem.FlushToDataSource();
                }
            }
        }
    }
}
