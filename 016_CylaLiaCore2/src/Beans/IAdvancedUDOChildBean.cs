using System.Collections.Generic;

namespace CylaLia.Core2.Beans
{
    /// <summary>
    /// <para>Interface for implementing a bean which is a child bean of some another bean</para>
    /// </summary>
    public interface IAdvancedUDOChildBean
    {
        /// <summary>
        /// <para>Property for getting a another kind of child bean</para>
        /// </summary>
        IAdvancedUDOChildBean IMasterBean { get; }
        /// <summary>
        /// <para>Property for getting current position value of a bean line</para>
        /// </summary>
        int CurrentPosition { get; }
        /// <summary>
        /// <para>Property for getting a list of child beans</para>
        /// </summary>
        List<IUDOChildBean> Childs { get; }
        /// <summary>
        /// <para>Property for getting a parent bean</para>
        /// </summary>
        IUDOBean Parent { get; }
        /// <summary>
        /// <para>This method return true if a row is not a new row and it is completely filled with data.</para>
        /// </summary>
        /// <returns></returns>
        bool IsRowFilled();
    }
}
