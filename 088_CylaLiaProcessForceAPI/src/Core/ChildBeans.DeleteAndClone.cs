/*
 * Handles row deletion, lookup of the master bean, keeping a blank row at the end, and diagnostic
 * formatting for UDO child beans. DelRowAtPos changes rows only on the master child; any other
 * bean forwards the call to its master. Before-delete handlers can cancel a deletion, and
 * rowDeleted handlers run after the rows change. Format walks the master's rows and their fields.
 */
namespace CylaLia.ProcessForce.API.Core
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using PostSharp.Patterns.Diagnostics;

    using CylaLia.ProcessForce.API.Core.Structures;
    using CylaLia.ProcessForce.API.Exceptions;

    internal partial class ChildBeans : IUDOChildBean, IAdvancedUDOChildBean, PostSharp.Patterns.Formatters.IFormattable
    {
        /// <summary>
        /// Returns -1 when a before-delete handler cancels, 1 after the master child deletes the
        /// row, and otherwise whatever the master bean's own call returns.
        /// </summary>
        public int DelRowAtPos(int pos)
        {
            int num;
            try
            {
                if (this.MasterChild)
                {
                    UdoEventArguments arg = new UdoEventArguments
                    {
                        Removed = true,
                        Internal = false,
                        RowNumber = pos
                    };
                    bool flag;
                    if (this.beforeDeleteRowHandlers != null)
                    {
                        flag = true;
                        // Handlers report through the out flag, and true cancels before any row is
                        // touched.
                        this.beforeDeleteRowHandlers(arg, this, out flag);
                        if (flag)
                        {
                            return -1;
                        }
                    }
                    // A single remaining row is reset rather than removed, so Childs never becomes
                    // empty here.
                    if (this.Childs.Count == 1)
                    {
                        this.ResetLine0_inChilds();
                    }
                    else if (pos == 0)
                    {
                        // Deleting row 0 keeps the row 0 object: row 1's values are copied into it
                        // and row 1 is removed instead, so rows A,B,C become B,C.
                        this.CopyChildFromRow1Torow0();
                        // When BaseUdo is a UDOBean using the new mechanism, row 1 is not removed
                        // here.
                        if (!(this.BaseUdo is UDOBean) || !(this.BaseUdo as UDOBean).NewMechanism)
                        {
                            this.Childs.RemoveAt(1);
                            if (this.FieldDictionary != null && this.FieldDictionary.DataManager != null)
                                this.FieldDictionary.DataManager.DeleteRow(1);
                        }
                        this.RecalcChilds(pos);
                        this.CurrentValue = 0;
                    }
                    else
                    {
                        this.CurrentValue = 0;
                        this.Childs.RemoveAt(pos);
                        if (this.FieldDictionary != null && this.FieldDictionary.DataManager != null)
                        {
                            // Keeps the data manager's rows at the same indices as Childs.
                            this.FieldDictionary.DataManager.DeleteRow(pos);
                        }
                        this.RecalcChilds(pos);
                    }
                    if (this.rowDeleted != null)
                    {
                        // Receives the same arguments that the before-delete handlers saw.
                        this.rowDeleted(arg, this);
                    }
                    this.ClearMasterLineNum();
                    return 1;
                }
                // A bean that is not the master child delegates, so rows are only deleted on the
                // master.
                num = this.masterBean.DelRowAtPos(pos);
            }
            catch (Exception)
            {

                throw;
            }
            return num;
        }
        protected string CurrentName
        {
            get
            {
                // Gives the key under which the master bean is stored in the owning UDOBean's
                // Childs, or null when no entry matches.
                return ((this.BaseUdo as UDOBean).Childs as System.Collections.Generic.IDictionary<string, ChildBeans>).FirstOrDefault((System.Collections.Generic.KeyValuePair<string, ChildBeans> p) => p.Value.Equals(this.MasterBean)).Key;
            }
        }
        public IAdvancedUDOChildBean IMasterBean
        {
            get
            {
                return this.MasterBean;
            }
        }

        internal void SetLastEmptyRow(IUDOChildBean line)
        {
            try
            {
                ChildBeans child = (line as ChildBeans).MasterBean;
                // Moves the current line to the last row, and a new row is added only when that
                // row is filled, so a blank row stays at the end.
                child.CurrentChild.SetCurrentLine(line.Count - 1);
                if ((child.CurrentChild as ChildBeans).IsRowFilled())
                {
                    child.CurrentChild.Add();
                }
            }
            catch (Exception)
            {

                throw;
            }
        }
        internal virtual void Clone()
        {

        }

        public void Format(PostSharp.Patterns.Formatters.UnsafeStringBuilder stringBuilder, PostSharp.Patterns.Formatters.FormattingRole role)
        {
            try
            {
                // Nothing is written when BaseUdo is null or its NewMechanism is off.
                if (this.BaseUdo == null || (!(this.BaseUdo as UDOBean).NewMechanism))
                    return;

                XElement element = new XElement("para");
                stringBuilder.Append("[");
                // Uses the master's rows whether this bean is the master or not.
                foreach (var child in this.MasterChild ? this.Childs : this.masterBean.Childs)
                {
                    XElement childElement = new XElement(this.GetType().Name);
                    foreach (var field in (child as ChildBeans).FieldDictionary)
                    {
                        // Only fields marked ReadedFromSource are included.
                        if (field.Value.ReadedFromSource)
                            childElement.Add(new XElement(field.Key), field.Value.Value);
                    }
                    element.Add(childElement);
                }

            }
            catch (System.Exception ex)
            {
                // An exception is written into the output instead of leaving Format.
                stringBuilder.Append($"Unable to format ChildBean due to exception {ex.Message}");
            }
        } 
        internal virtual bool CanClone()
        {
            return true;
        }
    }
}
