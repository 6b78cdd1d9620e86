/*
 * Keeps a list of child beans and a current child. A master instance owns the list, while a
 * non-master forwards the current child and the count to its master bean. Overridable hooks supply
 * default results.
 */
using System.Collections.Generic;

namespace CylaLia.Core2.Beans
{
    public partial class ChildBeans : IUDOChildBean, IAdvancedUDOChildBean
    {
        public ChildBeans(bool master)
        {
            MasterChild = master;
            _UDFItems = new UDFItems();
            Childs = new List<IUDOChildBean>();
            // The list starts with this instance itself, so a new master's Count is 1 before any
            // other child is added.
            Childs.Add(this);
            CurrentPos = 0;
            InitChild();
        }

        public IUDOChildBean CurrentChild
        {

            // A master indexes its own list by CurrentValue, while a non-master returns whatever
            // its master bean reports.
            get { return MasterChild ? Childs[CurrentValue] : masterBean.CurrentChild; }
            set
            {
                // Assigning replaces the list entry at CurrentValue in place; it never adds a
                // child.
                if (MasterChild) Childs[CurrentValue] = value;
                else
                {
                    masterBean.CurrentChild = value;
                }
            }
        }


        public List<IUDOChildBean> Childs
        {
            get { return childBeans; }
            set { childBeans = value; }
        }

        public int Count
        {
            get
            {
                if (MasterChild)
                    return Childs.Count;
                else return masterBean.Count;
            }
        }


        #region IUdoChiledBean Members

        /// <summary>
        /// Both hooks return true unless a subclass overrides them.
        /// </summary>
        public virtual bool BeforeUpdate()
        {
            return true;
        }

        public virtual bool BeforeAdd()
        {
            return true;
        }
        public IUDFItems UDFItems
        {
            get
            {
                return _UDFItems;
            }
        }
        #endregion

        #region IAdvancedUDOChildBean Members

        /// <summary>
        /// Returns false unless a subclass overrides it.
        /// </summary>
        public virtual bool IsRowFilled()
        {
            return false;
        }

        public virtual void Added()
        {

        }

        #endregion
    }
}
