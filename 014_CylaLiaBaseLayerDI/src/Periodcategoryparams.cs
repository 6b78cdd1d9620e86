using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Key object for a period category: only AbsoluteEntry identifies it. Set that value before
    /// passing the object to any lookup that takes these params.
    /// </summary>
    [SAP]
    public interface PeriodCategoryParams : System.IDisposable, IBaseSap
    {
        #region Properties
        /// <summary>
        /// AbsoluteEntry
        /// </summary>
        int AbsoluteEntry { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// Method ToXMLFile
        /// </summary>
        void ToXMLFile(string bstrFileName);

        /// <summary>
        /// Method ToXMLString
        /// </summary>
        string ToXMLString();

        /// <summary>
        /// Method GetXMLSchema
        /// </summary>
        string GetXMLSchema();

        /// <summary>
        /// Method FromXMLFile
        /// </summary>
        void FromXMLFile(string bstrFileName);

        /// <summary>
        /// Method FromXMLString
        /// </summary>
        void FromXMLString(string bstrXML);
        #endregion
    }
}
