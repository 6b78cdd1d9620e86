using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Unlike the other collections here, this one also supports Remove by index.
    /// </summary>
    [SAP]
    public interface BlanketAgreements_DetailsLines : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        BlanketAgreements_DetailsLine Item(object vtIndex);

        /// <summary>
        /// Allows to add new line to the collection.
        /// </summary>
        BlanketAgreements_DetailsLine Add();

        /// <summary>
        /// Save the collection in XML file.
        /// </summary>
        /// <param name="bstrFileName"> File name </param>
        void ToXMLFile(string bstrFileName);

        /// <summary>
        /// Returns XML string with the collection data.
        /// </summary>
        string ToXMLString();

        /// <summary>
        /// Returns XML schema with the collection structure.
        /// </summary>
        string GetXMLSchema();

        /// <param name="vtIndex"> Row index </param>
        void Remove(object vtIndex);
    }
}
