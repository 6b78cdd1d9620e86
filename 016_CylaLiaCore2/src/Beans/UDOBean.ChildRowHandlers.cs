/*
 * Forwards row events from child collections to the bean's own row-added and row-deleted handlers,
 * identifying each child by its key in Childs. It also runs the post-save steps. After an add or
 * update it first calls the overridable AfterAdd or AfterUpdate hook. Then, only when the save
 * succeeded and no transaction is open on Token, it requests label printing for the document entry
 * and raises the core object-changed event.
 */
using CylaLia.Core2.DI;
using CylaLia.Core2.Exceptions;
using CylaLia.Core2.PrintLabels;
using CylaLia.Core2.PrintLabels.Data;

namespace CylaLia.Core2.Beans
{
    using System;
    using CylaLia.Core2.Connection;

    /// <summary>
    /// Base class for all CylaLia.Core2 beans. A bean is an entity (also called row) class that directly corresponds to a table (and optionally a view) in the Database. 
    /// </summary>
    public abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean
    {
        #region Methods

        #region ChildRowEvents


        /// <summary>
        /// Matching uses Equals while scanning every entry, so a ChildBeans stored under several
        /// keys fires the handler once per key; rowNum is not forwarded here.
        /// </summary>
        private void child_RowDeletd(int rowNum, ChildBeans sender)
        {
            foreach (var item in Childs)
            {
                if (sender.Equals(item.Value))
                {
                    if ((rowDeletedHandler != null))
                        rowDeletedHandler(item.Key);
                }
            }
        }

        private void child_RowAdded(int rowNum, ChildBeans sender)
        {
            foreach (var item in Childs)
            {
                if (sender.Equals(item.Value))
                {
                    if ((rowAddedHandler != null))
                        rowAddedHandler(item.Key, rowNum);
                }
            }
        }
        #endregion

        /// <summary>
        /// Deletion is allowed unless a subclass overrides this.
        /// </summary>
        public virtual bool CanDelete()
        {
            bool dummyBool = true;
            return dummyBool;
        }

        public void Refresh(bool OnlyHeader)
        {
        }

        #region Additional Interfaces

        /// <summary>
        /// The hook runs even when the add failed; printing comes before the change notification.
        /// </summary>
        private void AfterAddInternal(bool sucess)
        {
            AfterAdd(sucess);
            //due to transactions
            if (sucess && !ConnectionHolder.InTransaction(Token))
            {
                HandlePrintRequest(UDOCode, UDOCode, Convert.ToString(getDocEntry()), ActionEnum.Add);
            }
            if (sucess && !ConnectionHolder.InTransaction(Token))
            {
                CoreManager.OnObjectChanged(this, new ObjectActionEventArgs(UDOCode, ActionType.Added));
            }
        }

        private void AfterUpdateInternal(bool sucess)
        {
            AfterUpdate(sucess);
            if (sucess && !ConnectionHolder.InTransaction(Token))
            {
                // Updates print with the OnChange action, while adds use Add.
                HandlePrintRequest(UDOCode, UDOCode, Convert.ToString(getDocEntry()), ActionEnum.OnChange);
            }
            if (sucess && !ConnectionHolder.InTransaction(Token))
            {
                CoreManager.OnObjectChanged(this, new ObjectActionEventArgs(UDOCode, ActionType.Updated));
            }
        }
        #endregion

        #endregion
    }
}
