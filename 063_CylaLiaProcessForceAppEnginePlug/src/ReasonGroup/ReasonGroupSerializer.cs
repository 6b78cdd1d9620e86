/*
 * Maps a reason group model to and from the IReasonGroup record. ToModel copies every field,
 * system fields included. Update and FillNew write the version and group fields, skipping nulls
 * except for U_ReasonGrpCode, which is always written. Only FillNewExtended writes Code, Name and
 * the system fields, setting them by name through the indexer.
 */
using System;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ReasonGroup;
using CylaLia.ProcessForce.API.Documents.ReasonGroup;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.ProcessForce.API;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ReasonGroup
{
using ReasonGroup = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ReasonGroup.ReasonGroup;
    public class ReasonGroupSerializer : ProcessForceUdoBeanSerializer<ReasonGroup,IReasonGroup>
    {		 
        public override ReasonGroup ToModel(IReasonGroup udo)
        {
	        var model = new ReasonGroup
		    {
			   Code=udo.Code, 
			   Name=udo.Name, 
			   DocEntry=udo.DocEntry, 
			   Object=udo.Object, 
			   UserSign=udo.UserSign, 
			   U_PFVersion=udo.U_PFVersion, 
			   U_PFDBVersion=udo.U_PFDBVersion, 
			   U_ReasonGrpCode=udo.U_ReasonGrpCode, 
			   U_ReasonGrpDesc=udo.U_ReasonGrpDesc
		    };
			UDFsToModel(udo,model);

			return model;
			
			}
		
        /// <summary>
        /// Code is not written here, so an update never changes a group's key.
        /// </summary>
        public override IReasonGroup Update(IReasonGroup udo, ReasonGroup model)
		{
		if (model.U_PFVersion!=null) udo.U_PFVersion = model.U_PFVersion;
			if (model.U_PFDBVersion!=null) udo.U_PFDBVersion = model.U_PFDBVersion;
			// U_ReasonGrpCode has no null check, so the record always takes the model's value.
			udo.U_ReasonGrpCode = model.U_ReasonGrpCode; 
			if (model.U_ReasonGrpDesc!=null) udo.U_ReasonGrpDesc = model.U_ReasonGrpDesc;

			UDFsToUdo(udo,model,patch: true);			

			return udo;
		}
		
        /// <summary>
        /// As in Update, Code stays as the record already has it.
        /// </summary>
        public override IReasonGroup FillNew(IReasonGroup udo, ReasonGroup model)
        {
	        if (model.U_PFVersion!=null) udo.U_PFVersion = model.U_PFVersion;
			if (model.U_PFDBVersion!=null) udo.U_PFDBVersion = model.U_PFDBVersion;
			udo.U_ReasonGrpCode = model.U_ReasonGrpCode; 
			if (model.U_ReasonGrpDesc!=null) udo.U_ReasonGrpDesc = model.U_ReasonGrpDesc;

			UDFsToUdo(udo,model,patch: true);

	        return udo;
        }

        /// <summary>
        /// This is the only method that writes Code. It sets Code and the system fields by name
        /// with no checks, before the group fields.
        /// </summary>
        protected override IReasonGroup FillNewExtended(IReasonGroup udo, ReasonGroup model)
        {
	        udo["Code"] = model.Code;
			udo["Name"] = model.Name;
			udo["DocEntry"] = model.DocEntry;
			udo["Object"] = model.Object;
			udo["UserSign"] = model.UserSign;
			if (model.U_PFVersion!=null) udo.U_PFVersion = model.U_PFVersion;
			if (model.U_PFDBVersion!=null) udo.U_PFDBVersion = model.U_PFDBVersion;
			udo.U_ReasonGrpCode = model.U_ReasonGrpCode; 
			if (model.U_ReasonGrpDesc!=null) udo.U_ReasonGrpDesc = model.U_ReasonGrpDesc;

			UDFsToUdo(udo,model,patch: true);

	        return udo;
        }
    }
}
