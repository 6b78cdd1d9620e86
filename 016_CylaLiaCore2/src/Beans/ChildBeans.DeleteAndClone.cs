/*
 * Deletes a row from a child collection: a master child can let a before-delete handler cancel,
 * then removes or resets the row, keeps the data manager in step, recalculates the rows and
 * notifies a row-deleted handler. A non-master bean hands the deletion to its master bean. Cloning
 * is left to overrides.
 */
using CylaLia.Core2.Enumerators;
using System;
using System.Linq;

namespace CylaLia.Core2.Beans
{
    public partial class ChildBeans : IUDOChildBean, IAdvancedUDOChildBean
    {
        /// <summary>
        /// Returns -1 when the before-delete handler cancels, 1 after a master deletes, and
        /// otherwise the master bean's result.
        /// </summary>
        public int DelRowAtPos(int pos)
        {
            int y;
            if (MasterChild)
            {
                if (beforeRowDeletedHandler != null)
                {
                    bool canceled = true;
                    this.beforeRowDeletedHandler(pos, this, out canceled);
                    if (canceled)
                        return -1;
                }
                // The last remaining row is reset rather than removed, so the collection never
                // becomes empty.
                if (Childs.Count == 1)
                {
                    ResetLine0_inChilds();
                }
                else
                {
                    if (pos == 0)
                    {
                        // Row 0 is removed with its stored data, so row 1 becomes row 0.
                        CopyChildFromRow1Torow0();
                        RecalcChilds(pos);
                        CurrentValue = 0;
                    }
                    else
                    {
                        CurrentValue = 0;
                        Childs.RemoveAt(pos);
                        if (FieldDictionary != null && FieldDictionary.DataManager != null)
                            FieldDictionary.DataManager.DeleteRow(pos);
                        RecalcChilds(pos);
                    }
                }
                if (rowDeletedHandler != null)
                {
                    rowDeletedHandler(pos, this);
                }
                y = 1;
            }
            else
                y = masterBean.DelRowAtPos(pos);
            return y;
        }

        protected string CurrentName
        {
            get
            {
                // A non-master bean looks up the key of its master bean, so master and dependents
                // report the same name from the parent's child map.
                return (this.BaseUdo as Beans.UDOBean).Childs.FirstOrDefault(p => p.Value.Equals(MasterChild ? (object)this : masterBean)).Key;
            }
        }

        #region InterfaceImplementation

        public IAdvancedUDOChildBean IMasterBean { get { return MasterBean; } }

        public IUDOBean Parent { get { return BaseUdo; } }

        public int CurrentPosition { get { return CurrentPos; } }

        #endregion
        internal virtual void Clone()
        {
        }

        /// <summary>
        /// Returns true unless an override restricts cloning.
        /// </summary>
        internal virtual bool CanClone()
        {
            return true;
        }
    }
}
