using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Selects which empty data object GetDataInterface returns. Values run from 0 in this order,
    /// so the order must stay fixed.
    /// </summary>
    public enum PredefinedTextsServiceDataInterfaces
    {
        ptsPredefinedText,
        ptsPredefinedTextsParams,
        ptsPredefinedTextParams
    }

    /// <summary>
    /// Service for predefined texts. GetDataInterface returns object, so the caller must cast it to
    /// the type that matches the enum value passed in. Add returns the key of the new text, and
    /// Update takes the full text object.
    /// </summary>
    [SAP]
    public interface PredefinedTextsService : System.IDisposable, IBaseSap
    {
        #region Methods
        /// <summary>
        /// Method GetDataInterface
        /// </summary>
        object GetDataInterface(PredefinedTextsServiceDataInterfaces enumMSDI);

        /// <summary>
        /// GetDataInterfaceFromXMLFile
        /// </summary>
        /// <param name="bstrFileName">
        /// Input parameter type is string
        /// </param>
        object GetDataInterfaceFromXMLFile(string bstrFileName);

        /// <summary>
        /// GetDataInterfaceFromXMLString
        /// </summary>
        /// <param name="bstrXMLString">
        /// Input parameter type is string
        /// </param>
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        /// <summary>
        /// Method AddPredefinedText
        /// </summary>
        PredefinedTextParams AddPredefinedText(PredefinedText pIPredefinedText);

        /// <summary>
        /// Method UpdatePredefinedText
        /// </summary>
        void UpdatePredefinedText(PredefinedText pIPredefinedText);

        /// <summary>
        /// Method DeletePredefinedText
        /// </summary>
        void DeletePredefinedText(PredefinedTextParams pIPredefinedTextParams);

        /// <summary>
        /// Method GetPredefinedText
        /// </summary>
        PredefinedText GetPredefinedText(PredefinedTextParams pIPredefinedTextParams);

        /// <summary>
        /// Method GetPredefinedTextList
        /// </summary>
        PredefinedTextsParams GetPredefinedTextList();
        #endregion
    }
}
