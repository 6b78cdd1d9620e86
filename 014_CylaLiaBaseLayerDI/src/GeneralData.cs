/*
 * An untyped record used by GeneralService. Fields are read and written by name, with object
 * values, through GetProperty and SetProperty. Child collections are reached by name through
 * Child, which returns a GeneralDataCollection, and the whole record converts to and from XML.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface GeneralData : System.IDisposable, IBaseSap
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        DI.GeneralDataCollection Child(string bstrDataName);

        object GetProperty(string bstrPropertyName);
        void SetProperty(string bstrPropertyName, object vtValue);
    }
}
