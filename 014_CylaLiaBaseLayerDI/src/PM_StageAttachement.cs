/*
 * One stage attachment line made of a source path, file name, extension and attachment date,
 * importable from and exportable to XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PM_StageAttachement : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// AbsEntry and LineId are read-only; only the file details can be assigned through this
        /// interface.
        /// </summary>
        int AbsEntry { get; }
        int LineId { get; }
        string SourcePath { get; set; }
        string FileName { get; set; }
        string FileExtension { get; set; }
        System.DateTime AttachementDate { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
