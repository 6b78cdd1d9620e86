/*
 * Converts item-property test lines, meaning property checks with pass/fail, condition, range,
 * validity dates and tested results, between the UDO child bean and the plugin model. ToModel
 * copies every listed field into a new model and then calls UDFsToModel on it. Update and FillNew
 * have the same body: they write only the non-null model fields and never touch Object, LogInst or
 * U_LineNum. FillNewExtended sets those three through the indexer before the same writes. All four
 * methods read Parent through an `as` cast, so a child that is not an IAdvancedUDOChildBean throws
 * NullReferenceException.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure;
using System;



namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.QualityControlTest2
{
	public class QualityControlTestItemPropertiesSerializer : ProcessForceUdoChildBeanSerializer<QualityControlTestItemProperties, IQualityControlTestItemProperties>
{  
	public override QualityControlTestItemProperties ToModel(IQualityControlTestItemProperties udoChild)
	{
	IUDOBean parent = (udoChild as IAdvancedUDOChildBean).Parent;
	
		QualityControlTestItemProperties result = new QualityControlTestItemProperties();
				
				result.Object = udoChild.Object; 
		result.LogInst = udoChild.LogInst; 
		result.U_PrpCode = udoChild.U_PrpCode; 
		// The API enum values are cast to the model's nullable enums by their underlying number,
		// not by name. A stored value whose number is 1 becomes whichever model member also has
		// the number 1, so both enum types must keep matching numbers.
		result.U_PassFail = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.PassFailType?)(udoChild.U_PassFail); 
		result.U_Expression = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoChild.U_Expression); 
		result.U_RangeValueFrom = udoChild.U_RangeValueFrom; 
		result.U_RangeValueTo = udoChild.U_RangeValueTo; 
		result.U_ValidFromDate = udoChild.U_ValidFromDate; 
		result.U_ValidToDate = udoChild.U_ValidToDate; 
		result.U_RefCode = udoChild.U_RefCode; 
		result.U_TestedValue = udoChild.U_TestedValue; 
		result.U_TestedRefCode = udoChild.U_TestedRefCode; 
		result.U_RsnCode = udoChild.U_RsnCode; 
		result.U_Remarks = udoChild.U_Remarks; 
		result.U_Sequence = udoChild.U_Sequence; 
		result.U_LineNum = udoChild.U_LineNum; 
		

		UDFsToModel(udoChild, result);

		return result;
	}

	public override IQualityControlTestItemProperties Update(IQualityControlTestItemProperties udoChild, QualityControlTestItemProperties model)
	{
		IUDOBean parent = (udoChild as IAdvancedUDOChildBean).Parent;
		
		 
		// This is the reverse numeric cast, from the model enum to the API enumerator. Any member
		// added to one enum needs the same number in the other, or the wrong value is stored.
		if (model.U_PassFail != null) udoChild.U_PassFail = (global::CylaLia.ProcessForce.API.Enumerators.PassFailType)model.U_PassFail;
  
		if (model.U_PrpCode != null) udoChild.U_PrpCode = (string)model.U_PrpCode;
  
		if (model.U_Expression != null) udoChild.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)model.U_Expression;
  
		// Each range bound and each validity date is checked on its own. A model that sends only
		// U_RangeValueTo updates that bound and keeps the stored U_RangeValueFrom.
		if (model.U_RangeValueFrom != null) udoChild.U_RangeValueFrom = (double)model.U_RangeValueFrom;
  
		if (model.U_RangeValueTo != null) udoChild.U_RangeValueTo = (double)model.U_RangeValueTo;
  
		if (model.U_ValidFromDate != null) udoChild.U_ValidFromDate = (DateTime)model.U_ValidFromDate;
  
		if (model.U_ValidToDate != null) udoChild.U_ValidToDate = (DateTime)model.U_ValidToDate;
  
		if (model.U_RefCode != null) udoChild.U_RefCode = (string)model.U_RefCode;
  
		// A null tested value leaves the stored result as it is, so this method cannot reset a
		// recorded test result to empty.
		if (model.U_TestedValue != null) udoChild.U_TestedValue = (double)model.U_TestedValue;
  
		if (model.U_TestedRefCode != null) udoChild.U_TestedRefCode = (string)model.U_TestedRefCode;
  
		if (model.U_RsnCode != null) udoChild.U_RsnCode = (string)model.U_RsnCode;
  
		if (model.U_Remarks != null) udoChild.U_Remarks = (string)model.U_Remarks;
  
		if (model.U_Sequence != null) udoChild.U_Sequence = (int)model.U_Sequence;
  
		
						
		UDFsToUdo(udoChild, model, true);

		return udoChild;
	}

		/// <summary>
		/// The body matches Update line for line. A field added to one of Update, FillNew or
		/// FillNewExtended has to be added to the other two as well.
		/// </summary>
		public override IQualityControlTestItemProperties FillNew(IQualityControlTestItemProperties udoChild, QualityControlTestItemProperties model)
	{
		IUDOBean parent = (udoChild as IAdvancedUDOChildBean).Parent;
		
		 
		if (model.U_PassFail != null) udoChild.U_PassFail = (global::CylaLia.ProcessForce.API.Enumerators.PassFailType)model.U_PassFail;
  
		if (model.U_PrpCode != null) udoChild.U_PrpCode = (string)model.U_PrpCode;
  
		if (model.U_Expression != null) udoChild.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)model.U_Expression;
  
		if (model.U_RangeValueFrom != null) udoChild.U_RangeValueFrom = (double)model.U_RangeValueFrom;
  
		if (model.U_RangeValueTo != null) udoChild.U_RangeValueTo = (double)model.U_RangeValueTo;
  
		if (model.U_ValidFromDate != null) udoChild.U_ValidFromDate = (DateTime)model.U_ValidFromDate;
  
		if (model.U_ValidToDate != null) udoChild.U_ValidToDate = (DateTime)model.U_ValidToDate;
  
		if (model.U_RefCode != null) udoChild.U_RefCode = (string)model.U_RefCode;
  
		if (model.U_TestedValue != null) udoChild.U_TestedValue = (double)model.U_TestedValue;
  
		if (model.U_TestedRefCode != null) udoChild.U_TestedRefCode = (string)model.U_TestedRefCode;
  
		if (model.U_RsnCode != null) udoChild.U_RsnCode = (string)model.U_RsnCode;
  
		if (model.U_Remarks != null) udoChild.U_Remarks = (string)model.U_Remarks;
  
		if (model.U_Sequence != null) udoChild.U_Sequence = (int)model.U_Sequence;
  
		
						
		UDFsToUdo(udoChild, model, true);

		return udoChild;
	}
		/// <summary>
		/// The identity and line-number fields are set before the typed fields and the UDFs, so
		/// they are already in place when the rest of the row is filled.
		/// </summary>
		protected override IQualityControlTestItemProperties FillNewExtended(IQualityControlTestItemProperties udoChild, QualityControlTestItemProperties model)
	{
		IUDOBean parent = (udoChild as IAdvancedUDOChildBean).Parent;
		
		// Object, LogInst and U_LineNum are assigned even when they are null, unlike every
		// conditional write that follows.
		udoChild["Object"] = model.Object; 
		udoChild["LogInst"] = model.LogInst; 
		udoChild["U_LineNum"] = model.U_LineNum; 
		 
		if (model.U_PassFail != null) udoChild.U_PassFail = (global::CylaLia.ProcessForce.API.Enumerators.PassFailType)model.U_PassFail;
  
		if (model.U_PrpCode != null) udoChild.U_PrpCode = (string)model.U_PrpCode;
  
		if (model.U_Expression != null) udoChild.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)model.U_Expression;
  
		if (model.U_RangeValueFrom != null) udoChild.U_RangeValueFrom = (double)model.U_RangeValueFrom;
  
		if (model.U_RangeValueTo != null) udoChild.U_RangeValueTo = (double)model.U_RangeValueTo;
  
		if (model.U_ValidFromDate != null) udoChild.U_ValidFromDate = (DateTime)model.U_ValidFromDate;
  
		if (model.U_ValidToDate != null) udoChild.U_ValidToDate = (DateTime)model.U_ValidToDate;
  
		if (model.U_RefCode != null) udoChild.U_RefCode = (string)model.U_RefCode;
  
		if (model.U_TestedValue != null) udoChild.U_TestedValue = (double)model.U_TestedValue;
  
		if (model.U_TestedRefCode != null) udoChild.U_TestedRefCode = (string)model.U_TestedRefCode;
  
		if (model.U_RsnCode != null) udoChild.U_RsnCode = (string)model.U_RsnCode;
  
		if (model.U_Remarks != null) udoChild.U_Remarks = (string)model.U_Remarks;
  
		if (model.U_Sequence != null) udoChild.U_Sequence = (int)model.U_Sequence;
  
		
						
		UDFsToUdo(udoChild, model, true);

		return udoChild;
	}

			}}
