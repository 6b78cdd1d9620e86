/*
 * Carries an AbsEntry key and an IsSubproject flag of type BoYesNoEnum, with XML import and
 * export.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PM_SubprojectParams : System.IDisposable, IBaseSap
    {
        int AbsEntry { get; set; }
        BoYesNoEnum IsSubproject { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
