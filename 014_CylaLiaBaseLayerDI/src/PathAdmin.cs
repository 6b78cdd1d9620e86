/*
 * Declares folder path settings for pictures, attachments, extensions and Word templates, each
 * settable, plus a read-only PrintId and XML export and import.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface PathAdmin : IDisposable, IBaseSap
    {
        string PicturesFolderPath { get; set; }
        string AttachmentsFolderPath { get; set; }
        string ExtensionsFolderPath { get; set; }
        string PrintId { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        string WordTemplateFolderPath { get; set; }
    }
}
