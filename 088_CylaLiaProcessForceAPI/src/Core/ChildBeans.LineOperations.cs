/*
 * Manages the rows of a child collection: choosing the current line, inserting a row at a
 * position, numbering lines, and clearing or resetting rows. The public operations act only when
 * MasterChild is true; otherwise they forward to masterBean, so Childs, CurrentValue and the
 * line-number counter live on the master. AddRowAtPos builds the row by reflection, gives it its
 * own FieldDictionary, copies header-linked values, then renumbers positions, assigns U_LineNum
 * and raises the added events. The row-0 helpers branch on the base UDO's NewMechanism flag: with
 * it they delete or clear through the data manager, without it they copy U_ properties by
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Core
{
    internal partial class ChildBeans : IUDOChildBean, IAdvancedUDOChildBean
    {
        #region Methods

        /// <summary>
        /// LineNum is used as an index into Childs, not as a U_LineNum value, so an index outside
        /// the list throws from the list indexer.
        /// </summary>
        public void SetCurrentLine(int LineNum)
        {
            if (MasterChild)
            {
                CurrentValue = LineNum;
                CurrentChild = Childs[LineNum];
            }
            else
                masterBean.SetCurrentLine(LineNum);


        }

        /// <summary>
        /// From index j to the end, each row's CurrentPos is set to its list index and the row is
        /// flagged for update; after inserting at 2 into four rows, rows 2 to 4 get positions 2, 3
        /// and 4.
        /// </summary>
        protected virtual void RecalcChilds(int j)
        {
            for (int i = j; i < Childs.Count; i++)
            {

                (Childs[i] as ChildBeans).CurrentPos = i;
                (Childs[i] as ChildBeans).NeedUpdate = true;
            }
        }


        /// <summary>
        /// The first call takes the highest U_LineNum in Childs plus one and caches it; later calls
        /// just increment the cache. With line numbers 0, 3 and 7 it returns 8, then 9.
        /// </summary>
        private int GetNextLineNum()
        {
            if (MasterChild)
            {
                if (masterChildLineNum != null)
                {
                    masterChildLineNum++;
                }
                else
                    masterChildLineNum = Childs.Max(p => p.U_LineNum) + 1;


                return masterChildLineNum.Value;
            }
            else
                return masterBean.GetNextLineNum();
        }

        public int AddRowAtPos(int pos)
        {
            if (MasterChild)
            {
                var type = this.GetType();
                // The subclass must declare a constructor taking its own type; the new row
                // receives this bean as that argument.
                var newRow = type.GetConstructor(new Type[] { type }).Invoke(new Object[] { this });
                // The flag is set only when the row goes in before the last existing index; with
                // five rows, pos 0 to 3 set it, pos 4 or 5 do not.
                if ((this.Childs.Count - 1) > pos)
                    RowAddedToCollection = true;
                Childs.Insert(pos, newRow as IUDOChildBean);

                ChildBeans newChildBean = (ChildBeans)newRow;
                // If building the row fails, the row just inserted is removed and the exception
                // rethrown, so Childs keeps no half-built entry.
                try
                {
                    newChildBean.FieldDictionary = new FieldDictionary();
                    newChildBean.FieldDictionary.isHandlersEnabled = this.FieldDictionary.isHandlersEnabled;
                    newChildBean.FieldDictionary.InitFields(this.FieldDictionary.GetFieldInformations);
                    // Outside DI mode the new row gets a cloned data manager sharing the same
                    // DBDataSource, with a data row added at the same position.
                    if (!(BaseUdo as UDOBean).DIMode)
                    {
                        newChildBean.FieldDictionary.DataManager = this.FieldDictionary.DataManager.Clone() as IExchangeDataManager;
                        newChildBean.FieldDictionary.DataManager.DBDataSource = this.FieldDictionary.DataManager.DBDataSource;
                        newChildBean.FieldDictionary.DataManager.AddRow(pos);
                    }
                    newChildBean.FieldDictionary.DataManager.NewRow = true;
                    //| Check if new Child contains any field that should
                    //| be copied from master document along with copying data
                    //| to children fields 
                    IEnumerable<FieldInformation> copyFromMasterFields = newChildBean.FieldDictionary.GetFieldInformations.Where<FieldInformation>
                        (p => !(String.IsNullOrEmpty(p.RelatedHeaderPropertyName)));

                    UDOBean baseUDO = BaseUdo as UDOBean;

                    // Each field that names a header property takes that property's current value
                    // from the base UDO.
                    foreach (FieldInformation field in copyFromMasterFields)
                    {
                        newChildBean.FieldDictionary[field.DatabasePropertyName].Value
                            = baseUDO.FieldDictionary[field.RelatedHeaderPropertyName].Value;
                    }
                    newChildBean._UDFItems = new UDFItems2(newChildBean.FieldDictionary);
                   
                }
                catch { 
                    Childs.RemoveAt(pos);
                    throw;
                }

                // Positions are renumbered only after a successful insert, shifting every row from
                // pos onward.
                RecalcChilds(pos);

                // The new row is already in Childs here, so its own U_LineNum takes part in the
                // maximum on a first call.
                newChildBean.U_LineNum = GetNextLineNum();
                newChildBean.RaiseEvents = true;

                newChildBean.NeedUpdate = true;
                // Under the older mechanism each UDF item of this bean is copied to the new row,
                // using the default value for both value arguments.
                if (BaseUdo == null || !(BaseUdo as UDOBean).NewMechanism)
                {
                    //create udfs
                    foreach (string s in (_UDFItems as UDFItems).Items.Keys)
                    {
                        IUDFItem item = _UDFItems.Item(s);
                        UDFItem itemCopy = new UDFItem(s, item.DefaultValue, item.DefaultValue, item.GetValueType(), item.Description, item.HasValidValues);
                        (newChildBean._UDFItems as UDFItems).Items.Add(s, itemCopy);
                    }
                }
                // The new row becomes current, and its position is reported as RowNumber in the
                // added event.
                CurrentValue = pos;


                UdoEventArguments rowEventArgs = new UdoEventArguments() { Added = true, Internal = false, RowNumber = CurrentValue };

                Added(rowEventArgs);

                if (rowAddedHandler != null)
                    rowAddedHandler(rowEventArgs, this);
                return 1;
            }
            else
            {
                return masterBean.AddRowAtPos(pos);
            }

        }
        /// <summary>
        /// Removing entry 0 and data row 0 lets the former row 1 become row 0 by shifting.
        /// </summary>
        private void CopuChildFromRow1Torow0New()
        {
            Childs.RemoveAt(0);
            if (FieldDictionary != null && FieldDictionary.DataManager != null)
                FieldDictionary.DataManager.DeleteRow(0);
        }

        /// <summary>
        /// Copies writable U_ properties and UDFItems from row 1 onto row 0 with row 0's events
        /// off; Childs needs at least two entries.
        /// </summary>
        private void CopyChildFromRow1Torow0()
        {
            if ((BaseUdo as UDOBean).NewMechanism)
            {
                CopuChildFromRow1Torow0New();
                return;
            }
            ChildBeans Source = (Childs[1] as ChildBeans);
            ChildBeans Destination = (Childs[0] as ChildBeans);
            var type = Source.GetType();

            Destination.RaiseEvents = false;
            foreach (var propertyInfo in type.GetProperties())
            {
                if ((propertyInfo.Name.StartsWith("U_") || propertyInfo.Name == "UDFItems"))
                {
                    if (propertyInfo.CanWrite)
                    {
                        propertyInfo.SetValue(Destination, propertyInfo.GetValue(Source, null), null);
                    }
                }
            }
            Destination.RaiseEvents = true;
        }

        private void ResetLine0_inChildsNew()
        {
            this.Childs[0].Clear();
        }
        /// <summary>
        /// Resets the dictionary in both Reset forms, marks the data row as new, and writes each
        /// field's default without running validation.
        /// </summary>
        public void Clear()
        {
            try
            {
                FieldDictionary.Reset();
                FieldDictionary.Reset(true);
                FieldDictionary.DataManager.NewRow = true;
                foreach (var item in FieldDictionary)
                {
                    item.Value.SetValueWithoutValidation(item.Value.FieldInformation.DefaultValue);
                }
                this.ClearMasterLineNum();
            }
            catch
            {

                throw;
            }
        }

        /// <summary>
        /// The older path builds a blank instance through the bool constructor and copies its
        /// writable U_ values onto row 0, restoring row 0's previous RaiseEvents setting
        /// afterwards.
        /// </summary>
        private void ResetLine0_inChilds()
        {
            if ((BaseUdo as UDOBean).NewMechanism)
            {
                ResetLine0_inChildsNew();
                return;
            }
            var type = GetType();

            var newRow = type.GetConstructor(new Type[] { typeof(bool) }).Invoke(new Object[] { false });
            PropertyInfo[] props = type.GetProperties();
            var backup = (Childs[0] as ChildBeans).RaiseEvents;
            (Childs[0] as ChildBeans).RaiseEvents = false;

            foreach (PropertyInfo prop in props)
            {
                // An exception on one property is swallowed so the remaining properties are still
                // copied.
                try
                {
                    if (prop.Name.StartsWith("U_") && prop.CanWrite)
                    {
                        prop.SetValue(Childs[0], prop.GetValue(newRow, null), null);
                    }
                }
                catch
                {

                }

            }
            (Childs[0] as ChildBeans).RaiseEvents = backup;
        }

        #endregion Methods
    }
}
