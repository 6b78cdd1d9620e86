/*
 * Stores a row count and a ChildBeans reference through internal properties that read and write
 * their backing fields directly, with no link between the two values.
 */
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.Core2.Beans.Structures
{
    /// <summary>
    /// PostSharp's Log aspect adds logging around this class's members.
    /// </summary>
    [Log]
    class FieldRowManager
    {
        private int _RowCount;
        /// <summary>
        /// The setter stores any int unchanged, including zero or negative values.
        /// </summary>
        internal int RowCount
        {
            get
            {
                return this._RowCount;
            }
            set
            {
                this._RowCount = value;
            }
        }
        private ChildBeans _masterBean;
        internal ChildBeans masterBean
        {
            get
            {
                return this._masterBean;
            }
            set
            {
                this._masterBean = value;
            }
        }
        public FieldRowManager()
        {
        }
    }
}
