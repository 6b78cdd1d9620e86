/*
 * Converts defect rows of a quality-control test between the UDO child bean and the plugin model.
 * ToModel copies every listed field out, including Object, LogInst and U_LineNum, then calls
 * UDFsToModel on the filled result. Update and FillNew write back only the non-null model fields
 * and leave those three identity fields alone. FillNewExtended writes the three identity fields
 * through the string indexer first, then does the same conditional writes. Each method reads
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
	public class QualityControlTestDefectsSerializer : ProcessForceUdoChildBeanSerializer<QualityControlTestDefects, IQualityControlTestDefects>
{  
	public override QualityControlTestDefects ToModel(IQualityControlTestDefects udoChild)
	{
	IUDOBean parent = (udoChild as IAdvancedUDOChildBean).Parent;
	
		QualityControlTestDefects result = new QualityControlTestDefects();
				
				result.Object = udoChild.Object; 
		result.LogInst = udoChild.LogInst; 
		result.U_QcTestNo = udoChild.U_QcTestNo; 
		result.U_DefCode = udoChild.U_DefCode; 
		result.U_LineNum = udoChild.U_LineNum; 
		

		UDFsToModel(udoChild, result);

		return result;
	}

	public override IQualityControlTestDefects Update(IQualityControlTestDefects udoChild, QualityControlTestDefects model)
	{
		IUDOBean parent = (udoChild as IAdvancedUDOChildBean).Parent;
		
		 
		// A null model field means keep the current value. With U_QcTestNo 5 and U_DefCode null,
		// only U_QcTestNo changes to 5, so a field cannot be cleared this way.
		if (model.U_QcTestNo != null) udoChild.U_QcTestNo = (int)model.U_QcTestNo;
  
		if (model.U_DefCode != null) udoChild.U_DefCode = (string)model.U_DefCode;
  
		
						
		UDFsToUdo(udoChild, model, true);

		return udoChild;
	}

		public override IQualityControlTestDefects FillNew(IQualityControlTestDefects udoChild, QualityControlTestDefects model)
	{
		IUDOBean parent = (udoChild as IAdvancedUDOChildBean).Parent;
		
		 
		if (model.U_QcTestNo != null) udoChild.U_QcTestNo = (int)model.U_QcTestNo;
  
		if (model.U_DefCode != null) udoChild.U_DefCode = (string)model.U_DefCode;
  
		
						
		UDFsToUdo(udoChild, model, true);

		return udoChild;
	}
		protected override IQualityControlTestDefects FillNewExtended(IQualityControlTestDefects udoChild, QualityControlTestDefects model)
	{
		IUDOBean parent = (udoChild as IAdvancedUDOChildBean).Parent;
		
		// These three are written with no null check, unlike the typed fields below, so a null in
		// the model goes straight to the indexer.
		udoChild["Object"] = model.Object; 
		udoChild["LogInst"] = model.LogInst; 
		udoChild["U_LineNum"] = model.U_LineNum; 
		 
		if (model.U_QcTestNo != null) udoChild.U_QcTestNo = (int)model.U_QcTestNo;
  
		if (model.U_DefCode != null) udoChild.U_DefCode = (string)model.U_DefCode;
  
		
						
		UDFsToUdo(udoChild, model, true);

		return udoChild;
	}

			}}
