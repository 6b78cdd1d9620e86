#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// A cash discount is a reduction in the amount a customer is required to pay for delivered goods or services.
    /// </summary>
    [SAP]
    public interface CashDiscount : IDisposable, IBaseSap
    {
        /// <summary>
        /// Gets or sets the unique object code.
        /// </summary>
        string Code { get; set; }

        /// <summary>
        /// Gets or sets the object name.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or specifies whether to calculate cash discount by reference date and calculation line, or by cash discount date.
        /// </summary>
        BoYesNoEnum ByDate { get; set; }

        /// <summary>
        /// Gets or sets whether the cash discount includes freight.
        /// </summary>
        BoYesNoEnum Freight { get; set; }

        /// <summary>
        /// Gets or sets whether the cash discount includes tax.
        /// </summary>
        BoYesNoEnum Tax { get; set; }

        /// <summary>
        /// Retrieves the collection of discount lines associated with the cash discount object, each line represents a discount term.
        /// </summary>
        DiscountLines DiscountLines { get; }

        /// <summary>
        /// Creates an XML file according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        /// </summary>
        /// <param name="bstrFileName">The path and name of the file the data is being saved to.</param>
        void ToXMLFile(string bstrFileName);

        /// <summary>
        /// Creates an XML string according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        /// </summary>
        /// <returns>A string value containing the object in XML format.</returns>
        string ToXMLString();

        /// <summary>
        /// Gets the XML schema.
        /// </summary>
        /// <returns>A string value containing the object in XML format.</returns>
        string GetXMLSchema();

        /// <summary>
        /// Sets the object contents according to the XML file from which the data is loaded and according to the XSD data schema.
        /// </summary>
        /// <param name="bstrFileName">The path and name of the file the data is being loaded from.</param>
        void FromXMLFile(string bstrFileName);

        /// <summary>
        /// Sets the object contents according to the XML string which contains the data and according to the XSD data schema.
        /// </summary>
        /// <param name="bstrXML">A string value containing the object in XML format.</param>
        void FromXMLString(string bstrXML);
    }
}
