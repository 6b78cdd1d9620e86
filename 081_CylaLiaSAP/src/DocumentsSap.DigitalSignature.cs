/*
 * Exposes the digital-signature, e-tax and document-group fields of the wrapped documents object,
 * with each property reading or writing straight through to it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class DocumentsSap : BaseCOMBridge, Documents
    {
        public int ETaxWebSite { get => documents.ETaxWebSite; set => documents.ETaxWebSite = value; }
        public string ETaxNumber { get => documents.ETaxNumber; set => documents.ETaxNumber = value; }
        public string NTSApprovedNumber { get => documents.NTSApprovedNumber; set => documents.NTSApprovedNumber = value; }
        /// <summary>
        /// The signature message, digest, certification number and key version have getters only,
        /// so they can be read here but not set.
        /// </summary>
        public string SignatureInputMessage { get => documents.SignatureInputMessage; }
        public string SignatureDigest { get => documents.SignatureDigest; }
        public string CertificationNumber { get => documents.CertificationNumber; }
        public int PrivateKeyVersion { get => documents.PrivateKeyVersion; }
        public int GroupSeries { get => documents.GroupSeries; set => documents.GroupSeries = value; }
        public int GroupNumber { get => documents.GroupNumber; set => documents.GroupNumber = value; }
        /// <summary>
        /// The underlying value is a SAPbobsCOM.BoYesNoEnum, so both the getter and the setter
        /// convert between it and this layer's BoYesNoEnum using ConvertEnum.
        /// </summary>
        public BoYesNoEnum GroupHandWritten
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.GroupHandWritten);
            set => documents.GroupHandWritten = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
    }
}
