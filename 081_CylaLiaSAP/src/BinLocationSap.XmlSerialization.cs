using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using System;

using System.Linq;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    /// <summary>
    ///<para>BinLocation Object represents a bin in a particular bin location warehouse, such as a pick bin or a storage bin.</para>
    ///<para> </para>
    ///<para>You can use this object with SAPBobsCOM.BinLocationsService to retrieve, add, update, or delete bins in a bin location warehouse.</para>
    ///<para> </para>
    ///<para>To identify a specific bin in a bin locations warehouse, you must specify a BinItemeEntry property and a Stage property value when you add a BinLocation object.</para>
    ///<c>Official Sap documentation: <b><a href="https://help.sap.com/doc/f3ffc442bf76416c8f663bf15d69f725/10.0/en-US/SAPBobsCOM~BinLocation~%7Bin_methods%7D.html">BinLocation Object</a></b></c>
    /// </summary>
    internal partial class BinLocationSap : BaseCOMBridge, BinLocation
    {
        /// <summary>
        ///<para>Exports the dictionary definition and numeric value for the object and copies the file to a specified file directory.</para>
        ///<para> </para>
        ///<para>If the BinTables, Bins, and BinLocationParams tables are empty, it will produce incomplete results.</para>
        ///<para> </para>
        ///<para>You can use this method in other functions. For example, GetXMLSchema uses this one.</para>
        ///<c>Official Sap documentation: <b><a href="https://help.sap.com/doc/f3ffc442bf76416c8f663bf15d69f725/10.0/en-US/SAPBobsCOM~BinLocation~ToXMLFile.html">ToXMLFile Method</a></b></c>
        /// <param name="bstrFileName">Path where the XML file will be copied.</param>
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            binlocation.ToXMLFile(bstrFileName);
            // The check runs only after the export call has returned, so it reports on this call;
            // an exception thrown by the COM call itself passes straight out without reaching
            // Execute.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        ///<para>Converts the BinLocation object to a string that represents this object.</para>
        ///<c>Official Sap documentation: <b><a href="https://help.sap.com/doc/f3ffc442bf76416c8f663bf15d69f725/10.0/en-US/SAPBobsCOM~BinLocation~ToXMLString.html">ToXMLString Method</a></b></c>
        /// </summary>
        /// <returns>The method returns a read-only property as a String that contains sub-matrix items.</returns>
        public string ToXMLString()
        {
            // Unlike the loaders and ToXMLFile, this read goes through no Execute call, so
            // failures reach the caller only as exceptions from the COM call.
            return binlocation.ToXMLString();
        }

        /// <summary>
        ///<para>Copies the dictionary definition of a specific document to an XML file and returns a string representation of this file.</para>
        ///<para> </para>
        ///<para>You can use <b>ToXMLFile</b> method instead, redirecting the result to the screen.</para>
        ///<para> </para>
        ///<para>You can also use <b>GetXMLSchema</b> instead, and assign its result to a Dataset object (defined in DotNet Framework).</para>
        ///<c>Official Sap documentation: <b><a href="https://help.sap.com/doc/f3ffc442bf76416c8f663bf15d69f725/10.0/en-US/SAPBobsCOM~BinLocation~GetXMLSchema.html">GetXMLSchema Method</a></b></c>
        /// </summary>
        /// <returns>The method returns a read-only property as a String.</returns>
        public string GetXMLSchema()
        {
            // Like ToXMLString, the schema read is returned directly, with no Execute check
            // afterwards.
            return binlocation.GetXMLSchema();
        }

        /// <summary>
        ///<para>Loads an XSD definition from a specified file direction and saves it to the Service Layer object.</para>
        ///<c>Official Sap documentation: <b><a href="https://help.sap.com/doc/f3ffc442bf76416c8f663bf15d69f725/10.0/en-US/SAPBobsCOM~BinLocation~FromXMLFile.html">FromXMLFile Method</a></b></c>
        /// <param name="bstrFileName">Path where the XML file is located.</param>
        /// </summary>
        public void FromXMLFile(string bstrFileName)
        {
            binlocation.FromXMLFile(bstrFileName);
            // Loading changes the wrapped record in place, so the result is checked right away,
            // before any caller reads or saves a half-loaded record.
            Execute(OriginalSapObject, "FromXMLFile");
        }

        /// <summary>
        ///<para>Loads the XML definition from the XML format string, which can define fields and actions to be added into the Service Layer object.</para>
        ///<c>Official Sap documentation: <b><a href="https://help.sap.com/doc/f3ffc442bf76416c8f663bf15d69f725/10.0/en-US/SAPBobsCOM~BinLocation~FromXMLString.html">FromXMLString Method</a></b></c>
        /// <param name="bstrXML">XML string.</param>
        /// </summary>
        public void FromXMLString(string bstrXML)
        {
            // The string path gets the same check as the file path, so loading from a file or from
            // a string reports failures the same way.
            binlocation.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");

        }

        /// <summary>
        /// Release order matters: the COM object is released first and the reference is cleared
        /// afterwards, so a later dispose or call on this wrapper sees null instead of touching a
        /// released runtime-callable wrapper.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field keeps the same COM object from being handed to ReleaseCOMObject a
            // second time if disposal runs again.
            OriginalSapObject = null;
        }




    }
}
