/*
 * Declares a depreciation type: code, description and method, plus settings grouped by name
 * prefix. The groups cover straight-line, declining, special and manual calculation, period
 * control and pro-rata for acquisition, subsequent acquisition, retirement and transfer, salvage,
 * minimum and maximum values, and a validity range. DepreciationTypesService takes it in Add and
 * Update and returns it from Get. Most members are read-write, and the read-only exceptions are
 * marked below.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DepreciationType : IDisposable, IBaseSap	{			
	string Code {get;set;}
	string Description {get;set;}
	DepreciationMethodEnum DepreciationMethod {get;set;}
	double MinimumDepreciatedValue {get;set;}
	BoYesNoEnum RoundYearEndBookValue {get;set;}
	BoYesNoEnum IncludeSalvageInDepreciation {get;set;}
	double SalvagePercentage {get;set;}
	AcquisitionPeriodControlEnum AcquisitionPeriodControl {get;set;}
	SubsequentAcquisitionPeriodControlEnum SubsequentAcquisitionPeriodControl {get;set;}
	RetirementPeriodControlEnum RetirementPeriodControl {get;set;}
	AcquisitionProRataTypeEnum AcquisitionProRataType {get;set;}
	SubsequentAcquisitionProRataTypeEnum SubsequentAcquisitionProRataType {get;set;}
	RetirementProRataTypeEnum RetirementProRataType {get;set;}
	double PercentageOfDepreciationReversedInRetirementYear {get;set;}
	/// <summary>
	/// ValidFrom and ValidTo are plain DateTime values, and the interface enforces no order between
	/// them.
	/// </summary>
	System.DateTime ValidFrom {get;set;}
	System.DateTime ValidTo {get;set;}
	StraightLineCalculationMethodEnum StraightLineCalculationMethod {get;set;}
	double StraightLinePercentage {get;set;}
	StraightLinePeriodControlDepreciationPeriodsEnum StraightLinePeriodControlDepreciationPeriods {get;set;}
	double StraightLinePeriodControlFactor {get;set;}
	double DecliningPercentage {get;set;}
	double DecliningFactor {get;set;}
	/// <summary>
	/// DecliningChangeTo, SpecialDepreciationNormalDepreciation,
	/// SpecialDepreciationAlternativeDepreciation and DepreciationTypePool are strings, not enums
	/// like the settings around them.
	/// </summary>
	string DecliningChangeTo {get;set;}
	/// <summary>
	/// Read-only, unlike the other special-depreciation settings beside it.
	/// </summary>
	SpecialDepreciationCalculationMethodEnum SpecialDepreciationCalculationMethod {get;}
	int SpecialDepreciationConcessionPeriodYears {get;set;}
	double SpecialDepreciationMaximumPercentage {get;set;}
	string SpecialDepreciationNormalDepreciation{get;set;}
	string SpecialDepreciationAlternativeDepreciation{get;set;}
	string DepreciationTypePool {get;set;}
	BoYesNoEnum ManualDepreciationReduceDepreciationBase {get;set;}
	/// <summary>
	/// Has only a getter, so the collection cannot be replaced; levels are created through the
	/// collection's own Add.
	/// </summary>
	DepreciationLevelCollection DepreciationLevelCollection {get;}
	double SpecialDepreciationMaximumAmount {get;set;}
	SpecialDepreciationMaximumFlagEnum SpecialDepreciationMaximumFlag {get;set;}
	CalculationBaseEnum CalculationBase {get;set;}
	BoYesNoEnum DepreciationEndAtLastFullYear {get;set;}
	BoYesNoEnum IncludePreviousDepreciationInCapitalizationPeriod {get;set;}
	/// <summary>
	/// Read-only integer.
	/// </summary>
	int DeltaCoefficient {get;}
	double MaximumDepreciableValue {get;set;}
	BoYesNoEnum FactorOnlyRelevantToFirstFiscalYear {get;set;}
	TransferSourcePeriodControlEnum TransferSourcePeriodControl {get;set;}
	TransferTargetPeriodControlEnum TransferTargetPeriodControl {get;set;}
	TransferSourceProRataTypeEnum TransferSourceProRataType {get;set;}
	TransferTargetProRataTypeEnum TransferTargetProRataType {get;set;}
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
	void FromXMLFile(string bstrFileName);
	void FromXMLString(string bstrXML); 
}
}
