/*
 * Maps a reason code model to and from the IReasonCode record. ToModel copies every field,
 * including the system fields DocEntry, Object, LogInst and UserSign. Update and FillNew write
 * Code, the version fields and the reason fields, skipping nulls except for U_ReasonCode, which is
 * always written. FillNewExtended also writes Name and the system fields by name through the
 * indexer.
 */
using System;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ReasonCode;
using CylaLia.ProcessForce.API.Documents.ReasonCode;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.ProcessForce.API;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ReasonCode
{
using ReasonCode = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ReasonCode.ReasonCode;
    public class ReasonCodeSerializer : ProcessForceUdoBeanSerializer<ReasonCode,IReasonCode>
    {		 
        public override ReasonCode ToModel(IReasonCode udo)
        {
	        var model = new ReasonCode
		    {
			   Code=udo.Code, 
			   Name=udo.Name, 
			   DocEntry=udo.DocEntry, 
			   Object=udo.Object, 
			   LogInst=udo.LogInst, 
			   UserSign=udo.UserSign, 
			   U_PFVersion=udo.U_PFVersion, 
			   U_PFDBVersion=udo.U_PFDBVersion, 
			   U_ReasonCode=udo.U_ReasonCode, 
			   U_ReasonDesc=udo.U_ReasonDesc, 
			   U_ReasonGroup=udo.U_ReasonGroup, 
			   U_Remarks=udo.U_Remarks
		    };
			// User-defined fields are added after the fixed fields, so the model returned carries
			// both.
			UDFsToModel(udo,model);

			return model;
			
			}
		
        public override IReasonCode Update(IReasonCode udo, ReasonCode model)
		{
		if (model.Code!=null) udo.Code = model.Code;
			if (model.U_PFVersion!=null) udo.U_PFVersion = model.U_PFVersion;
			if (model.U_PFDBVersion!=null) udo.U_PFDBVersion = model.U_PFDBVersion;
			// U_ReasonCode has no null check, unlike its neighbours, so the record always takes
			// the model's value, even an empty one.
			udo.U_ReasonCode = model.U_ReasonCode; 
			if (model.U_ReasonDesc!=null) udo.U_ReasonDesc = model.U_ReasonDesc;
			if (model.U_ReasonGroup!=null) udo.U_ReasonGroup = model.U_ReasonGroup;
			if (model.U_Remarks!=null) udo.U_Remarks = model.U_Remarks;

			UDFsToUdo(udo,model,patch: true);			

			return udo;
		}
		
        public override IReasonCode FillNew(IReasonCode udo, ReasonCode model)
        {
	        if (model.Code!=null) udo.Code = model.Code;
			if (model.U_PFVersion!=null) udo.U_PFVersion = model.U_PFVersion;
			if (model.U_PFDBVersion!=null) udo.U_PFDBVersion = model.U_PFDBVersion;
			// U_ReasonCode is written without a check, as in Update.
			udo.U_ReasonCode = model.U_ReasonCode; 
			if (model.U_ReasonDesc!=null) udo.U_ReasonDesc = model.U_ReasonDesc;
			if (model.U_ReasonGroup!=null) udo.U_ReasonGroup = model.U_ReasonGroup;
			if (model.U_Remarks!=null) udo.U_Remarks = model.U_Remarks;

			UDFsToUdo(udo,model,patch: true);

	        return udo;
        }

        /// <summary>
        /// Name, DocEntry, Object, LogInst and UserSign are set by name with no checks, before the
        /// other fields, and neither Update nor FillNew writes them.
        /// </summary>
        protected override IReasonCode FillNewExtended(IReasonCode udo, ReasonCode model)
        {
	        udo["Name"] = model.Name;
			udo["DocEntry"] = model.DocEntry;
			udo["Object"] = model.Object;
			udo["LogInst"] = model.LogInst;
			udo["UserSign"] = model.UserSign;
			if (model.Code!=null) udo.Code = model.Code;
			if (model.U_PFVersion!=null) udo.U_PFVersion = model.U_PFVersion;
			if (model.U_PFDBVersion!=null) udo.U_PFDBVersion = model.U_PFDBVersion;
			udo.U_ReasonCode = model.U_ReasonCode; 
			if (model.U_ReasonDesc!=null) udo.U_ReasonDesc = model.U_ReasonDesc;
			if (model.U_ReasonGroup!=null) udo.U_ReasonGroup = model.U_ReasonGroup;
			if (model.U_Remarks!=null) udo.U_Remarks = model.U_Remarks;

			UDFsToUdo(udo,model,patch: true);

	        return udo;
        }
    }
}
