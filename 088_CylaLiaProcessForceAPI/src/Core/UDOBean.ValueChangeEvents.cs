/*
 * Relays change events from the field dictionary and row events from child collections to handlers
 * registered on this bean, and provides overridable defaults for delete permission and post-load
 * form work. Field events are forwarded with the bean as sender, while child row events are first
 * tagged with the key under which the sending collection is stored in Childs.
 */
namespace CylaLia.ProcessForce.API.Core
{
    using SAPbouiCOM;
    using System;
    using System.Collections.Generic;
    abstract internal partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        private void _FieldDictionary_ValueChanging(object sender, Structures.PropertyChangingEventArgs eventArgs, out bool canel)
        {
            // Starts as false so the change goes ahead when no handler is attached; with several
            // subscribers the out value comes from the last one invoked.
            canel = false;
            if (this.propertyChangingHandler != null)
            {
                // The original sender is replaced by this bean, so subscribers see the bean rather
                // than the dictionary.
                this.propertyChangingHandler(this, eventArgs, out canel);
            }
        }

        private void _FieldDictionary_ValueChanged(object sender, Structures.PropertyChangedEventArgs eventArgs)
        {
            if (this.propertyChangedHandler != null)
            {
                this.propertyChangedHandler(this, eventArgs);
            }
        }
        /// <summary>
        ///  Occur when value in a udo is changed( sets method executed with other value)
        /// </summary>
        protected event Structures.PropertyChangedEventHandler ValueChanged
        {
            add { this.propertyChangedHandler += value; }
            remove { this.propertyChangedHandler -= value; }
        }
        /// <summary>
        /// Occurs when value in Udo is changing - set method try to set other value
        /// </summary>
        protected event Structures.PropertyChangingEventHandler ValueChanging
        {
            add { this.propertyChangingHandler += value; }
            remove { this.propertyChangingHandler -= value; }
        }

        private void child_BeforeDeleteRow(UdoEventArguments e, ChildBeans sender, out bool cancel)
        {
            cancel = false;
            // Every entry is checked, so a collection stored under two keys fires the handler once
            // per key, and cancel keeps the last result.
            foreach (KeyValuePair<string, ChildBeans> pair in this.Childs)
            {
                if (sender.Equals(pair.Value))
                {
                    // The key tells handlers which child table the row belongs to.
                    e.ObjectName = pair.Key;
                    if (this.beforeRowDeletedHandler != null)
                    {
                        this.beforeRowDeletedHandler(e, out cancel);
                    }
                }
            }
        }

        private void child_RowDeletd(UdoEventArguments e, ChildBeans sender)
        {
            foreach (KeyValuePair<string, ChildBeans> pair in this.Childs)
            {
                if (sender.Equals(pair.Value))
                {
                    e.ObjectName = pair.Key;
                    if (this.rowDeletedHandler != null)
                    {
                        this.rowDeletedHandler(e);
                    }
                }
            }
        }
        /// <summary>
        /// Same key lookup as row deletion, but with no cancel option.
        /// </summary>
        private void child_RowAdded(UdoEventArguments e, ChildBeans sender)
        {
            foreach (KeyValuePair<string, ChildBeans> pair in this.Childs)
            {
                if (sender.Equals(pair.Value))
                {
                    e.ObjectName = pair.Key;
                    if (this.rowAddedHandler != null)
                    {
                        this.rowAddedHandler(e);
                    }
                }
            }
        }



        /// <summary>
        /// Deletion is allowed unless a subclass overrides this.
        /// </summary>
        public virtual bool CanDelete()
        {
            return true;
        }
        /// <summary>
        /// Empty hook that subclasses can override to adjust the form after loading.
        /// </summary>
        public virtual void AfterLoadToForm(Form frm)
        {
        }
    }
}
