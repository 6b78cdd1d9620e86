/*
 * Converts item lines of a quality-control test (item, warehouse, planned and actual quantity,
 * remarks) between the UDO child bean and the plugin model. ToModel copies every listed field and
 * then calls UDFsToModel on the result. Update and FillNew write back only the non-null model
 * values and skip Object, LogInst and U_LineNum. FillNewExtended sets those three through the
 * indexer first. Each method dereferences Parent after an `as` cast, so a child of another type
 * throws NullReferenceException.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure;
using System;



namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.QualityControlTest2
{
	public class QualityControlTestItemsSerializer : ProcessForceUdoChildBeanSerializer<QualityControlTestItems, IQualityControlTestItems>
{  
	public override QualityControlTestItems ToModel(IQualityControlTestItems udoChild)
	{
	IUDOBean parent = (udoChild as IAdvancedUDOChildBean).Parent;
	
		QualityControlTestItems result = new QualityControlTestItems();
				
				result.Object = udoChild.Object; 
		result.LogInst = udoChild.LogInst; 
		result.U_ItemCode = udoChild.U_ItemCode; 
		result.U_WhsCode = udoChild.U_WhsCode; 
		result.U_PlannedQty = udoChild.U_PlannedQty; 
		result.U_ActualQty = udoChild.U_ActualQty; 
		result.U_Remarks = udoChild.U_Remarks; 
		result.U_LineNum = udoChild.U_LineNum; 
		

		UDFsToModel(udoChild, result);

		return result;
	}

	public override IQualityControlTestItems Update(IQualityControlTestItems udoChild, QualityControlTestItems model)
	{
		IUDOBean parent = (udoChild as IAdvancedUDOChildBean).Parent;
		
		 
		// A null means keep the current value. A model with U_ActualQty 12 and every other field
		// null changes only the actual quantity.
		if (model.U_ItemCode != null) udoChild.U_ItemCode = (string)model.U_ItemCode;
  
		if (model.U_WhsCode != null) udoChild.U_WhsCode = (string)model.U_WhsCode;
  
		if (model.U_PlannedQty != null) udoChild.U_PlannedQty = (double)model.U_PlannedQty;
  
		if (model.U_ActualQty != null) udoChild.U_ActualQty = (double)model.U_ActualQty;
  
		if (model.U_Remarks != null) udoChild.U_Remarks = (string)model.U_Remarks;
  
		
						
		// UDFsToUdo runs after the typed fields are written, on the same child object that is then
		// returned.
		UDFsToUdo(udoChild, model, true);

		return udoChild;
	}

		public override IQualityControlTestItems FillNew(IQualityControlTestItems udoChild, QualityControlTestItems model)
	{
		IUDOBean parent = (udoChild as IAdvancedUDOChildBean).Parent;
		
		 
		if (model.U_ItemCode != null) udoChild.U_ItemCode = (string)model.U_ItemCode;
  
		if (model.U_WhsCode != null) udoChild.U_WhsCode = (string)model.U_WhsCode;
  
		if (model.U_PlannedQty != null) udoChild.U_PlannedQty = (double)model.U_PlannedQty;
  
		if (model.U_ActualQty != null) udoChild.U_ActualQty = (double)model.U_ActualQty;
  
		if (model.U_Remarks != null) udoChild.U_Remarks = (string)model.U_Remarks;
  
		
						
		UDFsToUdo(udoChild, model, true);

		return udoChild;
	}
		protected override IQualityControlTestItems FillNewExtended(IQualityControlTestItems udoChild, QualityControlTestItems model)
	{
		IUDOBean parent = (udoChild as IAdvancedUDOChildBean).Parent;
		
		// These go through the string indexer with no null check, so a null in the model is passed
		// on as it is.
		udoChild["Object"] = model.Object; 
		udoChild["LogInst"] = model.LogInst; 
		udoChild["U_LineNum"] = model.U_LineNum; 
		 
		if (model.U_ItemCode != null) udoChild.U_ItemCode = (string)model.U_ItemCode;
  
		if (model.U_WhsCode != null) udoChild.U_WhsCode = (string)model.U_WhsCode;
  
		if (model.U_PlannedQty != null) udoChild.U_PlannedQty = (double)model.U_PlannedQty;
  
		if (model.U_ActualQty != null) udoChild.U_ActualQty = (double)model.U_ActualQty;
  
		if (model.U_Remarks != null) udoChild.U_Remarks = (string)model.U_Remarks;
  
		
						
		UDFsToUdo(udoChild, model, true);

		return udoChild;
	}

			}}
