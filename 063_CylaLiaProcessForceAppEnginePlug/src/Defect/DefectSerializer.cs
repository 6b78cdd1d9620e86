/*
 * Copies defect records between the IDefect API object and the plugin's Defect model. ToModel
 * reads Code, Name, DocEntry, Object, LogInst, UserSign and the four U_Def text fields into a new
 * model, then calls UDFsToModel. The three write paths differ in reach. Update touches only the
 * U_Def fields. FillNew also writes U_DefCode even when it is null. FillNewExtended additionally
 * sets Code, Name and the four system fields through the udo's string indexer. Each one ends with
 * UDFsToUdo(udo, model, true) and returns the udo it was given.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Defect;
using CylaLia.ProcessForce.API.Documents.QualityControl.Defect;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Defect
{
    public class DefectSerializer : ProcessForceUdoBeanSerializer<Models.Models.Defect.Defect, IDefect>
    {
        /// <summary>
        /// Creates a new model each call and copies every listed property without a null check.
        /// </summary>
        public override Models.Models.Defect.Defect ToModel(IDefect udo)
        {
            var defect = new Models.Models.Defect.Defect();

            defect.Code = udo.Code;
            defect.Name = udo.Name;

            defect.DocEntry = udo.DocEntry;
            defect.Object = udo.Object;
            defect.LogInst = udo.LogInst;
            defect.UserSign = udo.UserSign;

            defect.U_DefCode = udo.U_DefCode;
            defect.U_DefName = udo.U_DefName;
            defect.U_DefRemarks = udo.U_DefRemarks;
            defect.U_DefGrpCode = udo.U_DefGrpCode;
            UDFsToModel(udo, defect);
            return defect;
        }

        /// <summary>
        /// This method never changes Code, Name or the system fields. The text fields keep their
        /// stored value when the model leaves them null.
        /// </summary>
        public override IDefect Update(IDefect udo, Models.Models.Defect.Defect model)
        {
            if (model.U_DefCode != null)
                udo.U_DefCode = model.U_DefCode;
            if (model.U_DefName != null)
                udo.U_DefName = model.U_DefName;
            if (model.U_DefRemarks != null)
                udo.U_DefRemarks = model.U_DefRemarks;
            if (model.U_DefGrpCode != null)
                udo.U_DefGrpCode = model.U_DefGrpCode;

            UDFsToUdo(udo, model, true);

            return udo;
        }

        /// <summary>
        /// Unlike Update, this method does not guard the defect code, which the model must
        /// therefore supply.
        /// </summary>
        public override IDefect FillNew(IDefect udo, Models.Models.Defect.Defect model)
        {
            // U_DefCode is copied without a null check, unlike the fields below, so a null model
            // code is written to the udo as null.
            udo.U_DefCode = model.U_DefCode;
            if (model.U_DefName != null)
                udo.U_DefName = model.U_DefName;
            if (model.U_DefRemarks != null)
                udo.U_DefRemarks = model.U_DefRemarks;
            if (model.U_DefGrpCode != null)
                udo.U_DefGrpCode = model.U_DefGrpCode;

            UDFsToUdo(udo, model, true);

            return udo;
        }

        protected override IDefect FillNewExtended(IDefect udo, Models.Models.Defect.Defect model)
        {
            // Code, Name and the system fields are set through the indexer by field name rather
            // than by typed property. None of them is null-checked, so null model values are
            // written as they are.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;

            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;

            // Follows the same rule as FillNew: the code is always assigned, while the other three
            // text fields are assigned only when they are non-null.
            udo.U_DefCode = model.U_DefCode;
            if (model.U_DefName != null)
                udo.U_DefName = model.U_DefName;
            if (model.U_DefRemarks != null)
                udo.U_DefRemarks = model.U_DefRemarks;
            if (model.U_DefGrpCode != null)
                udo.U_DefGrpCode = model.U_DefGrpCode;

            UDFsToUdo(udo, model, true);

            return udo;
        }
    }
}
