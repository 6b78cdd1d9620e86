/*
 * Converts between an Activity model and the IActivity child record of a maintainable item, in
 * both directions. ToModel reads every fixed field, including U_LineNum, and then the user-defined
 * fields. Update, FillNew and FillNewExtended write each model field that is not null onto the
 * record and then copy user-defined fields with patch set. FillNewExtended is the only one of
 * these three that also writes U_LineNum.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintainableItem;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.ProcessForce.API;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintainableItem
{
    public class ActivitySerializer : ProcessForceUdoChildBeanSerializer<Activity,IActivity>
    {		 
        /// <summary>
        /// Fixed fields are taken straight from the record, with no checks, so a null on the record
        /// stays null in the model.
        /// </summary>
        public override Activity ToModel(IActivity udoChild)
        {
	        var parent = ((udoChild as IAdvancedUDOChildBean).Parent as IMaintainableItem);
			
			            
	        var model = new Activity
		    {
			   U_ActivityId=udoChild.U_ActivityId, 
			   U_CardCode=udoChild.U_CardCode, 
			   U_ActionType=udoChild.U_ActionType, 
			   U_ContactType=udoChild.U_ContactType, 
			   U_ContactSubject=udoChild.U_ContactSubject, 
			   U_Priority=udoChild.U_Priority, 
			   U_Details=udoChild.U_Details, 
			   U_LineNum = udoChild.U_LineNum		    
		    };
			// User-defined fields are added once the fixed fields are set, so both kinds reach the
			// caller in one model.
			UDFsToModel(udoChild,model);

			return model;
			
			}
		
        public override IActivity Update(IActivity udoChild, Activity model)
		{
			var parent = ((udoChild as IAdvancedUDOChildBean).Parent as IMaintainableItem);
			// A null model field leaves the stored value as it was, so a model that sets only
			// U_Priority changes only U_Priority. U_LineNum is never written here, so a line keeps
			// its position.
			if (model.U_ActivityId!=null) udoChild.U_ActivityId = model.U_ActivityId;
			if (model.U_CardCode!=null) udoChild.U_CardCode = model.U_CardCode;
			if (model.U_ActionType!=null) udoChild.U_ActionType = model.U_ActionType;
			if (model.U_ContactType!=null) udoChild.U_ContactType = model.U_ContactType;
			if (model.U_ContactSubject!=null) udoChild.U_ContactSubject = model.U_ContactSubject;
			if (model.U_Priority!=null) udoChild.U_Priority = model.U_Priority;
			if (model.U_Details!=null) udoChild.U_Details = model.U_Details;

			// User-defined fields are applied after the fixed fields, with the same patch flag as
			// both fill methods.
			UDFsToUdo(udoChild,model,patch: true);			

			return udoChild;
		}
		
        /// <summary>
        /// Writes the same fields as Update, under the same null checks, and likewise leaves
        /// U_LineNum alone.
        /// </summary>
        public override IActivity FillNew(IActivity udoChild, Activity model)
        {
	        var parent = ((udoChild as IAdvancedUDOChildBean).Parent as IMaintainableItem);
			if (model.U_ActivityId!=null) udoChild.U_ActivityId = model.U_ActivityId;
			if (model.U_CardCode!=null) udoChild.U_CardCode = model.U_CardCode;
			if (model.U_ActionType!=null) udoChild.U_ActionType = model.U_ActionType;
			if (model.U_ContactType!=null) udoChild.U_ContactType = model.U_ContactType;
			if (model.U_ContactSubject!=null) udoChild.U_ContactSubject = model.U_ContactSubject;
			if (model.U_Priority!=null) udoChild.U_Priority = model.U_Priority;
			if (model.U_Details!=null) udoChild.U_Details = model.U_Details;

			UDFsToUdo(udoChild,model,patch: true);

	        return udoChild;
        }

        protected override IActivity FillNewExtended(IActivity udoChild, Activity model)
        {
	        var parent = ((udoChild as IAdvancedUDOChildBean).Parent as IMaintainableItem);
			            // U_LineNum is set by name through the indexer, before the other fields
			            // and with no null check, so the model's value is always written.
			            udoChild["U_LineNum"] = model.U_LineNum;
			if (model.U_ActivityId!=null) udoChild.U_ActivityId = model.U_ActivityId;
			if (model.U_CardCode!=null) udoChild.U_CardCode = model.U_CardCode;
			if (model.U_ActionType!=null) udoChild.U_ActionType = model.U_ActionType;
			if (model.U_ContactType!=null) udoChild.U_ContactType = model.U_ContactType;
			if (model.U_ContactSubject!=null) udoChild.U_ContactSubject = model.U_ContactSubject;
			if (model.U_Priority!=null) udoChild.U_Priority = model.U_Priority;
			if (model.U_Details!=null) udoChild.U_Details = model.U_Details;

			// User-defined fields are written after every fixed field, as in Update and FillNew.
			UDFsToUdo(udoChild,model,patch: true);

	        return udoChild;
        }
    }
}
