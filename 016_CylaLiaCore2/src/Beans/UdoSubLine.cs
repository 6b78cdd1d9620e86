/*
 * An empty sub-line collection whose count is always zero and whose virtual members do nothing
 * unless overridden.
 */
namespace CylaLia.Core2.Beans
{
    public class UdoSubLine : IUDOSubLine
    {
        #region ClassMethods

        public virtual int Count
        {
            get { return 0; }
        }

        public virtual void Add()
        {
        }

        public virtual void Remove()
        {
        }

        /// <summary>
        /// Any position is accepted without a range check, since no lines exist here.
        /// </summary>
        public virtual void SetCurrentLine(int position)
        {
        }
        #endregion
    }
}
