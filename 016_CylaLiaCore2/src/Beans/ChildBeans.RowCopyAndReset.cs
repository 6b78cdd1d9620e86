/*
 * Adds rows to a collection of child beans and resets or removes child rows. A child that is not
 * the master passes AddRowAtPos on to its master bean. The master makes a new instance of its own
 * runtime type and inserts it into Childs. It then gives the new child its own field dictionary
 * and data manager and copies in the header-linked values. Only after that does it renumber the
 * rows and call the row-added handler. Clear returns one bean's fields to their defaults; the
 * private helpers remove or clear row 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core2.Beans.InternalSchema;
using CylaLia.Core2.Beans.Structures;

namespace CylaLia.Core2.Beans
{
    public partial class ChildBeans : IUDOChildBean, IAdvancedUDOChildBean
    {
        #region Functions

        public int AddRowAtPos(int pos)
        {
            try
            {
                if (MasterChild)
                {
                    var type = GetType();
                    // The runtime type needs a public parameterless constructor; if it has none,
                    // ctor is null and Invoke throws.
                    var ctor = type.GetConstructor(new Type[] { });
                    object newElement = ctor.Invoke(new object[] { });
                    var cb = (ChildBeans)newElement;
                    cb.setMasterBean(this);
                    // With 5 children, pos 2 gives 4 > 2 and sets the flag, while pos 4 or 5
                    // leaves it unset.
                    if (Childs.Count - 1 > pos)
                    {
                        RowAddedToCollection = true;
                    }
                    Childs.Insert(pos, newElement as IUDOChildBean);

                    // If setup fails, the inserted child is removed again so Childs keeps no
                    // half-built row, and the exception is rethrown.
                    try
                    {
                        cb.FieldDictionary = new FieldDictionary();
                        cb.FieldDictionary.InitFields(FieldDictionary.GetFieldInformations);
                        if (!(BaseUdo as UDOBean).DIMode)
                        {
                            // The child's data manager is a clone, but it shares the master's
                            // DBDataSource.
                            cb.FieldDictionary.DataManager = FieldDictionary.DataManager.Clone() as IExchangeDataManager;
                            cb.FieldDictionary.DataManager.DBDataSource = FieldDictionary.DataManager.DBDataSource;
                            cb.FieldDictionary.DataManager.AddRow(pos);
                        }
                        cb.FieldDictionary.DataManager.NewRow = true;

                        // Each child field with a related header property gets the value of that
                        // named field on the header UDO.
                        var needFields = cb.FieldDictionary.GetFieldInformations.Where(p => !string.IsNullOrEmpty(p.RelatedHeaderPropertyName));
                        var udo = (BaseUdo as UDOBean);
                        foreach (var field in needFields)
                        {
                            cb.FieldDictionary[field.DatabasePropertyName].Value = udo.FieldDictionary[field.RelatedHeaderPropertyName].Value;
                        }

                        cb._UDFItems = new UDFItems2(cb.FieldDictionary);
                    }
                    catch
                    {
                        Childs.RemoveAt(pos);
                        throw;
                    }
                    RecalcChilds(pos);

                    // A line number is assigned only when the master's dictionary has U_LineNum.
                    if (FieldDictionary.ContainsKey("U_LineNum")) cb.U_LineNum = GetNextLineNum();

                    cb.RaiseEvents = true;
                    cb.NeedUpdate = true;
                    // CurrentValue is set before the handler runs, so the handler receives the new
                    // row's position.
                    CurrentValue = pos;
                    if (rowAddedHandler != null) rowAddedHandler(CurrentValue, this);
                    return 1;
                }
                else
                {
                    return masterBean.AddRowAtPos(pos);
                }
            }
            catch
            {
                throw;
            }
        }

        private void CopuChildFromRow1Torow0New()
        {
            // Removes the first child and, when a data manager exists, its data row at index 0.
            Childs.RemoveAt(0);
            if (FieldDictionary != null && FieldDictionary.DataManager != null)
                FieldDictionary.DataManager.DeleteRow(0);
        }

        private void CopyChildFromRow1Torow0()
        {
            CopuChildFromRow1Torow0New();
        }

        private void ResetLine0_inChildsNew()
        {
            // Clears row 0 in place instead of removing it; this throws if Childs is empty.
            Childs[0].Clear();
        }

        public void Clear()
        {
            try
            {
                // Reset runs twice, the second time with true, before every field is set to its
                // default without validation.
                this.FieldDictionary.Reset();
                this.FieldDictionary.Reset(true);
                this.FieldDictionary.DataManager.NewRow = true;
                foreach (KeyValuePair<string, FieldRepresentation> keyValuePair in this.FieldDictionary)
                    keyValuePair.Value.SetValueWithoutValidation(keyValuePair.Value.FieldInformation.DefaultValue);
            }
            catch
            {
                throw;
            }
        }

        private void ResetLine0_inChilds()
        {
            ResetLine0_inChildsNew();
        }

        #endregion Functions
    }
}
