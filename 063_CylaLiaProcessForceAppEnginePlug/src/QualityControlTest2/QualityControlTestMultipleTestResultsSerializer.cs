/*
 * Converts multiple-test-result lines between the UDO child bean and the plugin model. Each line
 * carries a test line number, a type, a tested value or reference code, a date, a time and an
 * inspector code. ToModel copies every listed field and then calls UDFsToModel. Update and FillNew
 * write only the non-null model fields and leave Object, LogInst and U_LineNum unchanged.
 * FillNewExtended sets those three through the indexer before the same writes. Each method reads
 * Parent through an `as` cast, so a child that is not an IAdvancedUDOChildBean throws
 * NullReferenceException.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure;
using System;



namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.QualityControlTest2
{
	public class QualityControlTestMultipleTestResultsSerializer : ProcessForceUdoChildBeanSerializer<QualityControlTestMultipleTestResults, IQualityControlTestMultipleTestResults>
{  
	public override QualityControlTestMultipleTestResults ToModel(IQualityControlTestMultipleTestResults udoChild)
	{
	IUDOBean parent = (udoChild as IAdvancedUDOChildBean).Parent;
	
		QualityControlTestMultipleTestResults result = new QualityControlTestMultipleTestResults();
				
				result.Object = udoChild.Object; 
		result.LogInst = udoChild.LogInst; 
		result.U_TestLineNo = udoChild.U_TestLineNo; 
		result.U_TestType = udoChild.U_TestType; 
		result.U_TestedValue = udoChild.U_TestedValue; 
		result.U_TestedRefCode = udoChild.U_TestedRefCode; 
		// The date and the time are two separate DateTime fields and are copied separately.
		// Neither is built from the other here.
		result.U_Date = udoChild.U_Date; 
		result.U_Time = udoChild.U_Time; 
		result.U_InsCode = udoChild.U_InsCode; 
		result.U_LineNum = udoChild.U_LineNum; 
		

		UDFsToModel(udoChild, result);

		return result;
	}

	public override IQualityControlTestMultipleTestResults Update(IQualityControlTestMultipleTestResults udoChild, QualityControlTestMultipleTestResults model)
	{
		IUDOBean parent = (udoChild as IAdvancedUDOChildBean).Parent;
		
		 
		// Each field is written only when the model has it. For example, U_TestedValue 3.5 with
		// U_TestedRefCode null sets the value and keeps the stored reference code.
		if (model.U_TestLineNo != null) udoChild.U_TestLineNo = (int)model.U_TestLineNo;
  
		if (model.U_TestType != null) udoChild.U_TestType = (string)model.U_TestType;
  
		if (model.U_TestedValue != null) udoChild.U_TestedValue = (double)model.U_TestedValue;
  
		if (model.U_TestedRefCode != null) udoChild.U_TestedRefCode = (string)model.U_TestedRefCode;
  
		// U_Date and U_Time are checked independently, so a model can update the time alone and
		// keep the stored date.
		if (model.U_Date != null) udoChild.U_Date = (DateTime)model.U_Date;
  
		if (model.U_Time != null) udoChild.U_Time = (DateTime)model.U_Time;
  
		if (model.U_InsCode != null) udoChild.U_InsCode = (string)model.U_InsCode;
  
		
						
		UDFsToUdo(udoChild, model, true);

		return udoChild;
	}

		public override IQualityControlTestMultipleTestResults FillNew(IQualityControlTestMultipleTestResults udoChild, QualityControlTestMultipleTestResults model)
	{
		IUDOBean parent = (udoChild as IAdvancedUDOChildBean).Parent;
		
		 
		if (model.U_TestLineNo != null) udoChild.U_TestLineNo = (int)model.U_TestLineNo;
  
		if (model.U_TestType != null) udoChild.U_TestType = (string)model.U_TestType;
  
		if (model.U_TestedValue != null) udoChild.U_TestedValue = (double)model.U_TestedValue;
  
		if (model.U_TestedRefCode != null) udoChild.U_TestedRefCode = (string)model.U_TestedRefCode;
  
		if (model.U_Date != null) udoChild.U_Date = (DateTime)model.U_Date;
  
		if (model.U_Time != null) udoChild.U_Time = (DateTime)model.U_Time;
  
		if (model.U_InsCode != null) udoChild.U_InsCode = (string)model.U_InsCode;
  
		
						
		UDFsToUdo(udoChild, model, true);

		return udoChild;
	}
		/// <summary>
		/// The identity fields are set first, then the same conditional writes as FillNew, and then
		/// UDFsToUdo.
		/// </summary>
		protected override IQualityControlTestMultipleTestResults FillNewExtended(IQualityControlTestMultipleTestResults udoChild, QualityControlTestMultipleTestResults model)
	{
		IUDOBean parent = (udoChild as IAdvancedUDOChildBean).Parent;
		
		// These three are assigned even when they are null, unlike the typed fields below.
		udoChild["Object"] = model.Object; 
		udoChild["LogInst"] = model.LogInst; 
		udoChild["U_LineNum"] = model.U_LineNum; 
		 
		if (model.U_TestLineNo != null) udoChild.U_TestLineNo = (int)model.U_TestLineNo;
  
		if (model.U_TestType != null) udoChild.U_TestType = (string)model.U_TestType;
  
		if (model.U_TestedValue != null) udoChild.U_TestedValue = (double)model.U_TestedValue;
  
		if (model.U_TestedRefCode != null) udoChild.U_TestedRefCode = (string)model.U_TestedRefCode;
  
		if (model.U_Date != null) udoChild.U_Date = (DateTime)model.U_Date;
  
		if (model.U_Time != null) udoChild.U_Time = (DateTime)model.U_Time;
  
		if (model.U_InsCode != null) udoChild.U_InsCode = (string)model.U_InsCode;
  
		
						
		UDFsToUdo(udoChild, model, true);

		return udoChild;
	}

		}}
