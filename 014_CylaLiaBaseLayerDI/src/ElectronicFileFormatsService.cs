/*
 * Lists, reads, adds and deletes electronic file formats. Adding takes an ImportFileParam, not an
 * ElectronicFileFormat, and returns the ElectronicFileFormatParams key used by Get and Delete. No
 * update method is declared.
 */
using System;
namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface ElectronicFileFormatsService : IDisposable, IBaseSap {
        object GetDataInterface(ElectronicFileFormatsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        ElectronicFileFormat GetElectronicFileFormat(ElectronicFileFormatParams pIElectronicFileFormatParams);
        ElectronicFileFormatParams AddElectronicFileFormat(ImportFileParam pIImportFileParam);
        void DeleteElectronicFileFormat(ElectronicFileFormatParams pIElectronicFileFormatParams);
        ElectronicFileFormatsParams GetElectronicFileFormatList();
    }
}
