using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Project data object. ValidFrom and ValidTo are independent setters with no ordering enforced
    /// here. Code is settable, so it acts as the caller-supplied key.
    /// </summary>
    [SAP]
    public interface Project : System.IDisposable, IBaseSap
    {
        #region Properties
        /// <summary>
        /// UserFields
        /// </summary>
        Fields UserFields { get; }

        /// <summary>
        /// Code
        /// </summary>
        string Code { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// ValidFrom
        /// </summary>
        System.DateTime ValidFrom { get; set; }

        /// <summary>
        /// ValidTo
        /// </summary>
        System.DateTime ValidTo { get; set; }

        /// <summary>
        /// Active
        /// </summary>
        BoYesNoEnum Active { get; set; }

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
