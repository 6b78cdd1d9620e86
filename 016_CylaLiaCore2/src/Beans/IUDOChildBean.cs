using System;
using CylaLia.Core2.Beans.DataLayer.DBOperations;
using CylaLia.AppEngine.DataAnnotations;

namespace CylaLia.Core2.Beans
{
    /// <summary>
    /// A collection of line beans under a parent UDO; the indexer and UDFItems act on the line
    /// chosen by SetCurrentLine.
    /// </summary>
    public interface IUDOChildBean
    {
        /// <summary>
        /// <para>Number of UDO a bean is put into</para>
        /// </summary>
        int Count { get; }
        /// <summary>
        /// <para>Get System.Int32 value of property of bean child</para>
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        int U_LineNum { get; }
        /// <summary>
        /// <para>Method to add a new UDO at the end of collection</para>
        /// </summary>
        /// <returns>The method returns the position at which the new line were placed</returns>
        int AddRowAtPos(int pos);
        /// <summary>
        /// <para>Method to remove UDO child on a given position</para>
        /// </summary>
        /// <param name="pos">Index of UDO line to be deleted</param>
        /// <returns></returns>
        int DelRowAtPos(int pos);
        /// <summary>
        /// <para>Adds a new line at the end of bean child</para>
        /// </summary>
        /// <returns>If the Add operation succeds the method returns 0.If the operation fails the method returns -1</returns>
        int Add();
        /// <summary>
        /// Describes the user-defined fields on the lines, so Contains can be used to check a name
        /// before it is passed to the indexer.
        /// </summary>
        IUDFItems UDFItems { get; }
        /// <summary>
        /// <para>Default property which takes a given UDOField identifier and sets/gets its value</para>
        /// </summary>
        /// <param name="propName">UDO identifier</param>
        /// <returns>Te method returns the value type of object a propery is set to</returns>
        object this[string propName] { get; set; }
        /// <summary>
        /// Changes which line the indexer and CurrentChild refer to; the value is a line number and
        /// not a count.
        /// </summary>
        void SetCurrentLine(int LineNum);
        /// <summary>
        /// Points to the line chosen by the last SetCurrentLine call.
        /// </summary>
        IUDOChildBean CurrentChild { get; }
        /// <summary>
        /// <para>Clears whole bean</para>
        /// </summary>
        void Clear();
    }
}
