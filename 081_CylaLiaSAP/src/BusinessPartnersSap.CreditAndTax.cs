/*
 * Passes credit, discount and tax fields straight through to the wrapped businesspartners object,
 * with no local copy. Enum properties convert between the wrapper's enum types and the SAPbobsCOM
 * ones through Wrapper.ConvertEnum on each access.
 */
namespace CylaLia.SAP;

using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

partial class BusinessPartnersSap
{
	public double CreditLimit { get => businesspartners.CreditLimit; set => businesspartners.CreditLimit = value; }
	public double MaxCommitment { get => businesspartners.MaxCommitment; set => businesspartners.MaxCommitment = value; }
	public double DiscountPercent { get => businesspartners.DiscountPercent; set => businesspartners.DiscountPercent = value; }
	/// <summary>
	/// The conversion runs both ways, on every get and every set, so reads always reflect the
	/// underlying object's current value.
	/// </summary>
	public BoVatStatus VatLiable { get => Wrapper.Wrapper.ConvertEnum<BoVatStatus>(businesspartners.VatLiable); set => businesspartners.VatLiable = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoVatStatus>(value); }
	public string FederalTaxID { get => businesspartners.FederalTaxID; set => businesspartners.FederalTaxID = value; }
	public BoYesNoEnum DeductibleAtSource { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(businesspartners.DeductibleAtSource); set => businesspartners.DeductibleAtSource = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
}
