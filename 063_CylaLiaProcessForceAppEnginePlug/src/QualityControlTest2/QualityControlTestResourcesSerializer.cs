/*
 * Converts resource lines of a quality-control test (resource, warehouse, planned and actual
 * quantity, remarks) between the UDO child bean and the plugin model. ToModel copies every listed
 * field out and then calls UDFsToModel. Update and FillNew write back only the non-null model
 * values and skip Object, LogInst and U_LineNum. FillNewExtended sets those three through the
 * indexer first. Each method reads Parent after an `as` cast, so a child of another type throws
 * NullReferenceException.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure;
using System;



namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.QualityControlTest2
{
	public class QualityControlTestResourcesSerializer : ProcessForceUdoChildBeanSerializer<QualityControlTestResources, IQualityControlTestResources>
{  
	public override QualityControlTestResources ToModel(IQualityControlTestResources udoChild)
	{
	IUDOBean parent = (udoChild as IAdvancedUDOChildBean).Parent;
	
		QualityControlTestResources result = new QualityControlTestResources();
				
				result.Object = udoChild.Object; 
		result.LogInst = udoChild.LogInst; 
		result.U_RscCode = udoChild.U_RscCode; 
		result.U_WhsCode = udoChild.U_WhsCode; 
		result.U_PlannedQty = udoChild.U_PlannedQty; 
		result.U_ActualQty = udoChild.U_ActualQty; 
		result.U_Remarks = udoChild.U_Remarks; 
		result.U_LineNum = udoChild.U_LineNum; 
		

		UDFsToModel(udoChild, result);

		return result;
	}

	public override IQualityControlTestResources Update(IQualityControlTestResources udoChild, QualityControlTestResources model)
	{
		IUDOBean parent = (udoChild as IAdvancedUDOChildBean).Parent;
		
		 
		// A null model value keeps the child's value. A model with U_PlannedQty 4 and the rest
		// null changes only the planned quantity, so fields cannot be cleared here.
		if (model.U_RscCode != null) udoChild.U_RscCode = (string)model.U_RscCode;
  
		if (model.U_WhsCode != null) udoChild.U_WhsCode = (string)model.U_WhsCode;
  
		if (model.U_PlannedQty != null) udoChild.U_PlannedQty = (double)model.U_PlannedQty;
  
		if (model.U_ActualQty != null) udoChild.U_ActualQty = (double)model.U_ActualQty;
  
		if (model.U_Remarks != null) udoChild.U_Remarks = (string)model.U_Remarks;
  
		
						
		UDFsToUdo(udoChild, model, true);

		return udoChild;
	}

		/// <summary>
		/// The body matches Update exactly, so a field added to one of these methods must also be
		/// added to the others.
		/// </summary>
		public override IQualityControlTestResources FillNew(IQualityControlTestResources udoChild, QualityControlTestResources model)
	{
		IUDOBean parent = (udoChild as IAdvancedUDOChildBean).Parent;
		
		 
		if (model.U_RscCode != null) udoChild.U_RscCode = (string)model.U_RscCode;
  
		if (model.U_WhsCode != null) udoChild.U_WhsCode = (string)model.U_WhsCode;
  
		if (model.U_PlannedQty != null) udoChild.U_PlannedQty = (double)model.U_PlannedQty;
  
		if (model.U_ActualQty != null) udoChild.U_ActualQty = (double)model.U_ActualQty;
  
		if (model.U_Remarks != null) udoChild.U_Remarks = (string)model.U_Remarks;
  
		
						
		UDFsToUdo(udoChild, model, true);

		return udoChild;
	}
		protected override IQualityControlTestResources FillNewExtended(IQualityControlTestResources udoChild, QualityControlTestResources model)
	{
		IUDOBean parent = (udoChild as IAdvancedUDOChildBean).Parent;
		
		// These are written without a null check through the string indexer, before the typed
		// fields and the UDFs.
		udoChild["Object"] = model.Object; 
		udoChild["LogInst"] = model.LogInst; 
		udoChild["U_LineNum"] = model.U_LineNum; 
		 
		if (model.U_RscCode != null) udoChild.U_RscCode = (string)model.U_RscCode;
  
		if (model.U_WhsCode != null) udoChild.U_WhsCode = (string)model.U_WhsCode;
  
		if (model.U_PlannedQty != null) udoChild.U_PlannedQty = (double)model.U_PlannedQty;
  
		if (model.U_ActualQty != null) udoChild.U_ActualQty = (double)model.U_ActualQty;
  
		if (model.U_Remarks != null) udoChild.U_Remarks = (string)model.U_Remarks;
  
		
						
		UDFsToUdo(udoChild, model, true);

		return udoChild;
	}

		}}
