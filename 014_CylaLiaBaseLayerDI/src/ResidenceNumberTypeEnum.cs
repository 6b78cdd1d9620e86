/*
 * Lists six residence document kinds with implicit values 0 through 5, with rntSpanishFiscalID at
 * 0.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum ResidenceNumberTypeEnum
	{
		rntSpanishFiscalID,
		rntVATRegistrationNumber,
		rntPassport,
		rntFiscalIDIssuedbytheResidenceCountry,
		rntCertificateofFiscalResidence,
		rntOtherDocument
	}
}
