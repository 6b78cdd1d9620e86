/*
 * Maps a serial template document between the API ISerialTemplate bean and the plugin's
 * SerialTemplate model. ToModel copies the header fields Code, Name, DocEntry, Object, LogInst and
 * UserSign, plus the U_ template, counter and date-format fields, then adds user-defined fields.
 * Update and FillNew write back Code and the U_ fields only where the model has a value. The other
 * five header fields are written only by FillNewExtended, through the bean's string indexer and
 * without null checks. Unlike the schedule serializers, it works on a top-level bean, so there is
 * no parent and no line number.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using model = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SerialTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SerialTemplate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.SerialTemplate
{
    /// <summary>
    /// Binds the generic top-level bean serializer to the SerialTemplate model and the
    /// ISerialTemplate interface.
    /// </summary>
    public class SerialTemplateSerializer : ProcessForceUdoBeanSerializer<model.SerialTemplate, CylaLia.ProcessForce.API.Documents.SerialTemplate.ISerialTemplate>
    {
        public override model.SerialTemplate ToModel(CylaLia.ProcessForce.API.Documents.SerialTemplate.ISerialTemplate udo)
        {
            // U_UseProcedure is cast by underlying number, so the model's YesNoType must number
            // its members like the API enum.
            var model = new model.SerialTemplate()

            {
				Code = udo.Code
				,Name = udo.Name
				,DocEntry = udo.DocEntry
				,Object = udo.Object
				,LogInst = udo.LogInst
				,UserSign = udo.UserSign
				,U_TemplateName = udo.U_TemplateName
				,U_DistDtFr = udo.U_DistDtFr
				,U_DistTempl = udo.U_DistTempl
				,U_DistCntr = udo.U_DistCntr
				,U_MnfCntr = udo.U_MnfCntr
				,U_MnfTempl = udo.U_MnfTempl
				,U_MnfDtFr = udo.U_MnfDtFr
				,U_LotCntr = udo.U_LotCntr
				,U_LotTempl = udo.U_LotTempl
				,U_LotDtFrmt = udo.U_LotDtFrmt
				,U_UseProcedure = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_UseProcedure)
				,U_ProcedureName = udo.U_ProcedureName
            };
            // User-defined fields are added after the fixed fields.
            UDFsToModel(udo, model);

            return (model);
        }

        /// <summary>
        /// Partial update: each field is written only when the model supplies it. For example,
        /// U_LotCntr = 5 with U_LotTempl = null sets the lot counter to 5 and keeps the old lot
        /// template. Code is included, so a non-null Code overwrites the existing record's code.
        /// Name, DocEntry, Object, LogInst and UserSign are never written here.
        /// </summary>
        public override CylaLia.ProcessForce.API.Documents.SerialTemplate.ISerialTemplate Update(CylaLia.ProcessForce.API.Documents.SerialTemplate.ISerialTemplate udo, model.SerialTemplate model)
        {
			if(model.Code != null)
			{
                udo.Code = model.Code;
			}
			if(model.U_TemplateName != null)
			{
                udo.U_TemplateName = model.U_TemplateName;
			}
			if(model.U_DistDtFr != null)
			{
                udo.U_DistDtFr = model.U_DistDtFr;
			}
			if(model.U_DistTempl != null)
			{
                udo.U_DistTempl = model.U_DistTempl;
			}
			if(model.U_DistCntr.HasValue)
			{
				// The int cast unwraps the nullable. It runs only after HasValue is checked.
				udo.U_DistCntr = (int)model.U_DistCntr;
			}
			if(model.U_MnfCntr.HasValue)
			{
				udo.U_MnfCntr = (int)model.U_MnfCntr;
			}
			if(model.U_MnfTempl != null)
			{
                udo.U_MnfTempl = model.U_MnfTempl;
			}
			if(model.U_MnfDtFr != null)
			{
                udo.U_MnfDtFr = model.U_MnfDtFr;
			}
			if(model.U_LotCntr.HasValue)
			{
				udo.U_LotCntr = (int)model.U_LotCntr;
			}
			if(model.U_LotTempl != null)
			{
                udo.U_LotTempl = model.U_LotTempl;
			}
			if(model.U_LotDtFrmt != null)
			{
                udo.U_LotDtFrmt = model.U_LotDtFrmt;
			}
			if(model.U_UseProcedure.HasValue)
			{
				// Converts the model enum back by underlying number, reversing the cast in
				// ToModel.
				udo.U_UseProcedure = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_UseProcedure.Value);
			}
			if(model.U_ProcedureName != null)
			{
                udo.U_ProcedureName = model.U_ProcedureName;
			}

            // User-defined fields are written after all the fixed fields.
            UDFsToUdo(udo, model, true);

            return (udo);
        }

        /// <summary>
        /// Applies the same null-skipping writes as Update to a new bean, leaving the five non-Code
        /// header fields at the bean's initial values.
        /// </summary>
        public override API.Documents.SerialTemplate.ISerialTemplate FillNew(API.Documents.SerialTemplate.ISerialTemplate udo, model.SerialTemplate model)
        {
			if(model.Code != null)
			{
                udo.Code = model.Code;
			}
			if(model.U_TemplateName != null)
			{
                udo.U_TemplateName = model.U_TemplateName;
			}
			if(model.U_DistDtFr != null)
			{
                udo.U_DistDtFr = model.U_DistDtFr;
			}
			if(model.U_DistTempl != null)
			{
                udo.U_DistTempl = model.U_DistTempl;
			}
			if(model.U_DistCntr.HasValue)
			{
				udo.U_DistCntr = (int)model.U_DistCntr;
			}
			if(model.U_MnfCntr.HasValue)
			{
				udo.U_MnfCntr = (int)model.U_MnfCntr;
			}
			if(model.U_MnfTempl != null)
			{
                udo.U_MnfTempl = model.U_MnfTempl;
			}
			if(model.U_MnfDtFr != null)
			{
                udo.U_MnfDtFr = model.U_MnfDtFr;
			}
			if(model.U_LotCntr.HasValue)
			{
				udo.U_LotCntr = (int)model.U_LotCntr;
			}
			if(model.U_LotTempl != null)
			{
                udo.U_LotTempl = model.U_LotTempl;
			}
			if(model.U_LotDtFrmt != null)
			{
                udo.U_LotDtFrmt = model.U_LotDtFrmt;
			}
			if(model.U_UseProcedure.HasValue)
			{
				udo.U_UseProcedure = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_UseProcedure.Value);
			}
			if(model.U_ProcedureName != null)
			{
                udo.U_ProcedureName = model.U_ProcedureName;
			}

            UDFsToUdo(udo, model, true);

            return (udo);
        }

        /// <summary>
        /// FillNew plus the five header fields Name, DocEntry, Object, LogInst and UserSign.
        /// </summary>
        protected override API.Documents.SerialTemplate.ISerialTemplate FillNewExtended(API.Documents.SerialTemplate.ISerialTemplate udo, model.SerialTemplate model)
        {
            // The bean must implement IUDOBean. Otherwise udoBean is null and the first indexer
            // write throws.
            var udoBean = udo as IUDOBean;
            // These header fields are written by string key and without null checks, before the
            // typed fields, so null model values are passed through as they are.
            udoBean["Name"] = model.Name;
            udoBean["DocEntry"] = model.DocEntry;
            udoBean["Object"] = model.Object;
            udoBean["LogInst"] = model.LogInst;
            udoBean["UserSign"] = model.UserSign;

			if(model.Code != null)
			{
                udo.Code = model.Code;
			}
			if(model.U_TemplateName != null)
			{
                udo.U_TemplateName = model.U_TemplateName;
			}
			if(model.U_DistDtFr != null)
			{
                udo.U_DistDtFr = model.U_DistDtFr;
			}
			if(model.U_DistTempl != null)
			{
                udo.U_DistTempl = model.U_DistTempl;
			}
			if(model.U_DistCntr.HasValue)
			{
				udo.U_DistCntr = (int)model.U_DistCntr;
			}
			if(model.U_MnfCntr.HasValue)
			{
				udo.U_MnfCntr = (int)model.U_MnfCntr;
			}
			if(model.U_MnfTempl != null)
			{
                udo.U_MnfTempl = model.U_MnfTempl;
			}
			if(model.U_MnfDtFr != null)
			{
                udo.U_MnfDtFr = model.U_MnfDtFr;
			}
			if(model.U_LotCntr.HasValue)
			{
				udo.U_LotCntr = (int)model.U_LotCntr;
			}
			if(model.U_LotTempl != null)
			{
                udo.U_LotTempl = model.U_LotTempl;
			}
			if(model.U_LotDtFrmt != null)
			{
                udo.U_LotDtFrmt = model.U_LotDtFrmt;
			}
			if(model.U_UseProcedure.HasValue)
			{
				udo.U_UseProcedure = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_UseProcedure.Value);
			}
			if(model.U_ProcedureName != null)
			{
                udo.U_ProcedureName = model.U_ProcedureName;
			}

            // Same closing user-defined field step as Update and FillNew.
            UDFsToUdo(udo, model, true);

            return (udo);
        }
    }
}
