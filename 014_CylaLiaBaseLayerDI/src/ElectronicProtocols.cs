/*
 * Shows the electronic protocols of a record as one object that moves between lines with
 * SetCurrentLine. Add appends a line and Delete removes one, and neither takes an argument. The
 * fields mirror ElectronicProtocol except for the type used for related documents.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface ElectronicProtocols : IDisposable, IBaseSap {
        int Count { get; }
        ElectronicDocProtocolCodeEnum ProtocolCode { get; set; }
        ElectronicDocGenTypeEnum GenerationType { get; set; }
        int MappingID { get; set; }
        BoYesNoEnum TestingMode { get; }
        RelatedDocuments RelatedDocuments { get; }
        string Confirmation { get; set; }
        void Add();
        /// <summary>
        /// Delete takes no index, so the line it removes is not given as an argument.
        /// </summary>
        void Delete();
        void SetCurrentLine(int LineNum);
    }
}
