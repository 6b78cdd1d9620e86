/*
 * Describes an electronic file format, including its ID, name, description, versions, output path
 * and menu placement. Every property is read-only, so a format is added through
 * ElectronicFileFormatsService.AddElectronicFileFormat rather than by filling one of these
 * objects.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface ElectronicFileFormat : IDisposable, IBaseSap {
        int FormatID { get; }
        string Name { get; }
        string Description { get; }
        string Version { get; }
        string SchemaVersion { get; }
        string OutputFilePath { get; }
        string MenuName { get; }
        string MenuPath { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
