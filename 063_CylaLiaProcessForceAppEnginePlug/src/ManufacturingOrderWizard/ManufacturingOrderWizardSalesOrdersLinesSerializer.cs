/*
 * Maps a sales order line of the manufacturing order wizard between its model and the API child
 * record, in both directions. ToModel reads each field and casts the record's line status to the
 * model's status enum. Update, FillNew and FillNewExtended write back only the values the model
 * carries, cast quantities to double and status back to the API enum, and then copy user-defined
 * fields with patch set. FillNewExtended also writes U_LineNum, which the other two writers never
 * touch.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard;
using System;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.ProcessForce.API;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrderWizard
{
    /// <summary>
    /// The first type argument is the model and the second the record interface, and each override
    /// below follows that order.
    /// </summary>
    public class ManufacturingOrderWizardSalesOrdersLinesSerializer : ProcessForceUdoChildBeanSerializer<ManufacturingOrderWizardSalesOrdersLines,IManufacturingOrderWizardSalesOrdersLines>
    {		 
        /// <summary>
        /// Each field is read straight from the record, with no checks. The status is the one value
        /// that changes type, as described at the initializer below.
        /// </summary>
        public override ManufacturingOrderWizardSalesOrdersLines ToModel(IManufacturingOrderWizardSalesOrdersLines udoChild)
        {
	        var parent = ((udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrderWizard);
						
	        // U_Status is cast from the API enum to the model's nullable enum by its underlying
	        // number. A record status numbered 2 therefore becomes the model status numbered 2, so
	        // the two enums must keep matching numbers for a status to survive a round trip.
	        var model = new ManufacturingOrderWizardSalesOrdersLines
		    {			   
			U_BaseEntry= (udoChild.U_BaseEntry), 
			U_BaseLineNum= (udoChild.U_BaseLineNum), 
			U_BaseType= udoChild.U_BaseType, 
			U_BaseDocNum= (udoChild.U_BaseDocNum), 
			U_ItemCode= udoChild.U_ItemCode, 
			U_Revision= udoChild.U_Revision, 
			U_InvntQty= (udoChild.U_InvntQty), 
			U_OpenInvntQty= (udoChild.U_OpenInvntQty), 
			U_SelectedQty= (udoChild.U_SelectedQty), 
			U_WhsCode= udoChild.U_WhsCode, 
			U_CardCode= udoChild.U_CardCode, 
			U_ShipDate= (udoChild.U_ShipDate), 
			U_Project= udoChild.U_Project, 
			U_Status= ((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MORWizardSalesOrderLineStatus?)(udoChild.U_Status)), 
			U_DelTime= (udoChild.U_DelTime), 
			U_LineNum = udoChild.U_LineNum
		    };
			// User-defined fields are added after all fixed fields, so the returned model carries
			// both.
			UDFsToModel(udoChild,model);

			return model;
			
			}
		
        /// <summary>
        /// Update never writes U_LineNum, so an update cannot move a line. It is the only way here
        /// to change an existing line without also setting its line number.
        /// </summary>
        public override IManufacturingOrderWizardSalesOrdersLines Update(IManufacturingOrderWizardSalesOrdersLines udoChild, ManufacturingOrderWizardSalesOrdersLines model)
		{
			var parent = ((udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrderWizard);
			
			// A missing value, nullable or string, leaves the stored field unchanged, so a model
			// that sets only some fields changes only those.
			if (model.U_BaseEntry.HasValue) {udoChild.U_BaseEntry = model.U_BaseEntry.Value ; }
			
			// Each nullable field is unwrapped with .Value only after HasValue is checked, so an
			// absent number never throws.
			if (model.U_BaseLineNum.HasValue) {udoChild.U_BaseLineNum = model.U_BaseLineNum.Value ; }
			
			if (model.U_BaseType != null) udoChild.U_BaseType = model.U_BaseType;
			if (model.U_BaseDocNum.HasValue) {udoChild.U_BaseDocNum = model.U_BaseDocNum.Value ; }
			if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
			if (model.U_Revision != null) udoChild.U_Revision = model.U_Revision;
			// Each quantity is cast explicitly to double for the record field, which is needed
			// when the model type does not convert to double on its own.
			if (model.U_InvntQty.HasValue) {udoChild.U_InvntQty = (double)model.U_InvntQty.Value ; }
			
			if (model.U_OpenInvntQty.HasValue) {udoChild.U_OpenInvntQty = (double)model.U_OpenInvntQty.Value ; }
			
			if (model.U_SelectedQty.HasValue) {udoChild.U_SelectedQty = (double)model.U_SelectedQty.Value ; }
			
			if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
			if (model.U_CardCode != null) udoChild.U_CardCode = model.U_CardCode;
			if (model.U_ShipDate.HasValue) {udoChild.U_ShipDate = model.U_ShipDate.Value ; }
			
			if (model.U_Project != null) udoChild.U_Project = model.U_Project;
			// The status is cast back by its underlying number, the reverse of the cast in
			// ToModel. A model status numbered 3 becomes the API status numbered 3.
			if (model.U_Status.HasValue) {udoChild.U_Status = (global::CylaLia.ProcessForce.API.Enumerators.MORWizardSourceLineStatus)(model.U_Status.Value) ; }
			
			if (model.U_DelTime.HasValue) {udoChild.U_DelTime = model.U_DelTime.Value ; }
			

			// User-defined fields are copied last, with the same patch flag used by both fill
			// methods.
			UDFsToUdo(udoChild,model,patch: true);			

			return udoChild;
		}
		
        /// <summary>
        /// Like Update, FillNew skips every missing value, so a new line keeps whatever defaults
        /// the record already had.
        /// </summary>
        public override IManufacturingOrderWizardSalesOrdersLines FillNew(IManufacturingOrderWizardSalesOrdersLines udoChild, ManufacturingOrderWizardSalesOrdersLines model)
        {
	        var parent = ((udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrderWizard);
			
			// These checks and casts match Update one for one, so a field added to the record
			// needs the same line in all three writers.
			if (model.U_BaseEntry.HasValue) udoChild.U_BaseEntry = model.U_BaseEntry.Value;
			if (model.U_BaseLineNum.HasValue) udoChild.U_BaseLineNum = model.U_BaseLineNum.Value;
			if (model.U_BaseType != null) udoChild.U_BaseType = model.U_BaseType;
			if (model.U_BaseDocNum.HasValue) udoChild.U_BaseDocNum = model.U_BaseDocNum.Value;
			if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
			if (model.U_Revision != null) udoChild.U_Revision = model.U_Revision;
			if (model.U_InvntQty.HasValue) udoChild.U_InvntQty = (double)model.U_InvntQty.Value;
			if (model.U_OpenInvntQty.HasValue) udoChild.U_OpenInvntQty = (double)model.U_OpenInvntQty.Value;
			if (model.U_SelectedQty.HasValue) udoChild.U_SelectedQty = (double)model.U_SelectedQty.Value;
			if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
			if (model.U_CardCode != null) udoChild.U_CardCode = model.U_CardCode;
			if (model.U_ShipDate.HasValue) udoChild.U_ShipDate = model.U_ShipDate.Value;
			if (model.U_Project != null) udoChild.U_Project = model.U_Project;
			// The status conversion here is the same numeric cast used in Update.
			if (model.U_Status.HasValue) udoChild.U_Status = (global::CylaLia.ProcessForce.API.Enumerators.MORWizardSourceLineStatus)(model.U_Status.Value);
			if (model.U_DelTime.HasValue) udoChild.U_DelTime = model.U_DelTime.Value;
			
			UDFsToUdo(udoChild,model,patch: true);

	        return udoChild;
        }

        /// <summary>
        /// Does the same work as FillNew but also writes the line number, so a caller that must
        /// place the new line at a given position uses this method.
        /// </summary>
        protected override IManufacturingOrderWizardSalesOrdersLines FillNewExtended(IManufacturingOrderWizardSalesOrdersLines udoChild, ManufacturingOrderWizardSalesOrdersLines model)
        {
	        var parent = ((udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrderWizard);
						
			// U_LineNum is set by name through the indexer, before the other fields and with no
			// presence check, so the model's value is written even when the caller left it at its
			// default.
			udoChild["U_LineNum"] = model.U_LineNum;
			if (model.U_BaseEntry.HasValue) udoChild.U_BaseEntry = model.U_BaseEntry.Value;
			if (model.U_BaseLineNum.HasValue) udoChild.U_BaseLineNum = model.U_BaseLineNum.Value;
			if (model.U_BaseType != null) udoChild.U_BaseType = model.U_BaseType;
			if (model.U_BaseDocNum.HasValue) udoChild.U_BaseDocNum = model.U_BaseDocNum.Value;
			if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
			if (model.U_Revision != null) udoChild.U_Revision = model.U_Revision;
			if (model.U_InvntQty.HasValue) udoChild.U_InvntQty = (double)model.U_InvntQty.Value;
			if (model.U_OpenInvntQty.HasValue) udoChild.U_OpenInvntQty = (double)model.U_OpenInvntQty.Value;
			if (model.U_SelectedQty.HasValue) udoChild.U_SelectedQty = (double)model.U_SelectedQty.Value;
			if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
			if (model.U_CardCode != null) udoChild.U_CardCode = model.U_CardCode;
			if (model.U_ShipDate.HasValue) udoChild.U_ShipDate = model.U_ShipDate.Value;
			if (model.U_Project != null) udoChild.U_Project = model.U_Project;
			// The status is cast by number, as in Update and FillNew.
			if (model.U_Status.HasValue) udoChild.U_Status = (global::CylaLia.ProcessForce.API.Enumerators.MORWizardSourceLineStatus)(model.U_Status.Value);
			if (model.U_DelTime.HasValue) udoChild.U_DelTime = model.U_DelTime.Value;
			
			// User-defined fields are written after every fixed field and the line number.
			UDFsToUdo(udoChild,model,patch: true);

	        return udoChild;
        }
    }
}
