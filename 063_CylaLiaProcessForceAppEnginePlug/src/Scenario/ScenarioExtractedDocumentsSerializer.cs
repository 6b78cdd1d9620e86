/*
 * Maps one extracted-documents child row of a scenario between the API's UDO child bean and the
 * plugin's model class, in both directions. ToModel reads each typed field and the line number
 * into a new model, then passes the pair to the inherited UDFsToModel. Update, FillNew and
 * FillNewExtended go the other way: each writes a model field only when it is non-null and
 * finishes with UDFsToUdo. The three writing methods share the same field copy, and
 * FillNewExtended differs only in also writing U_LineNum first. The yes/no flags move between two
 * distinct YesNoType enums by explicit cast.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Scenario
{
    public class ScenarioExtractedDocumentsSerializer : ProcessForceUdoChildBeanSerializer<ScenarioExtractedDocuments, IScenarioExtractedDocuments>
    {
        /// <summary>
        /// Builds a fresh model from the UDO child. Every shown field is copied with no null
        /// checks, and the user-defined fields are added last by UDFsToModel onto the same model
        /// instance.
        /// </summary>
        public override ScenarioExtractedDocuments ToModel(IScenarioExtractedDocuments udoChild)
        {
            // The parent is read and the result discarded. Because the result of the as-cast is
            // dereferenced, a child object that does not implement IAdvancedUDOChildBean throws
            // NullReferenceException here, before any field is copied.
            _ = (udoChild as IAdvancedUDOChildBean).Parent;

            var model = new ScenarioExtractedDocuments();


            model.U_DocType = udoChild.U_DocType;
            // The cast between the API's YesNoType and the model's YesNoType works on the
            // underlying numeric value, not on member names. Both enums must keep the same number
            // for each member: a member with value 1 on one side arrives as whichever member is 1
            // on the other side.
            model.U_ExtractProject = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_ExtractProject);
            model.U_ExtractClassification = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_ExtractClassification);
            model.U_ExtractOcrCode = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_ExtractOcrCode);
            model.U_ExtractOcrCode2 = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_ExtractOcrCode2);
            model.U_ExtractOcrCode3 = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_ExtractOcrCode3);
            model.U_ExtractOcrCode4 = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_ExtractOcrCode4);
            model.U_ExtractOcrCode5 = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_ExtractOcrCode5);

            // U_LineNum is read out here, but neither Update nor FillNew writes it back; only
            // FillNewExtended does.
            model.U_LineNum = udoChild.U_LineNum;

            UDFsToModel(udoChild, model);
            return model;
        }
        /// <summary>
        /// Patches an existing UDO child from the model. Each field is written only when the model
        /// carries a value, so null means the stored value is kept. For example, a model with only
        /// U_ExtractOcrCode3 set changes that one flag and leaves U_DocType and the other six flags
        /// as they were.
        /// </summary>
        public override IScenarioExtractedDocuments Update(IScenarioExtractedDocuments udoChild, ScenarioExtractedDocuments model)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;

            // The string field is guarded with an is-null test only, so an empty string is not
            // skipped and overwrites the stored document type.
            if (!(model.U_DocType is null))
            {
                udoChild.U_DocType = model.U_DocType;
            }
            if (model.U_ExtractProject != null)
            {
                // Reading .Value is valid here only because of the null check above. The cast back
                // to the API enum again maps by numeric value.
                udoChild.U_ExtractProject = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExtractProject.Value);
            }
            if (model.U_ExtractClassification != null)
            {
                udoChild.U_ExtractClassification = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExtractClassification.Value);
            }
            if (model.U_ExtractOcrCode != null)
            {
                udoChild.U_ExtractOcrCode = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExtractOcrCode.Value);
            }
            if (model.U_ExtractOcrCode2 != null)
            {
                udoChild.U_ExtractOcrCode2 = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExtractOcrCode2.Value);
            }
            if (model.U_ExtractOcrCode3 != null)
            {
                udoChild.U_ExtractOcrCode3 = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExtractOcrCode3.Value);
            }
            if (model.U_ExtractOcrCode4 != null)
            {
                udoChild.U_ExtractOcrCode4 = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExtractOcrCode4.Value);
            }
            if (model.U_ExtractOcrCode5 != null)
            {
                udoChild.U_ExtractOcrCode5 = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExtractOcrCode5.Value);
            }
            // Runs after the typed fields, so it sees the UDO with them already set. Every writing
            // method in these serializers passes true as the third argument.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        /// <summary>
        /// Fills a newly created UDO child with the same null-guarded copy as Update. It leaves
        /// U_LineNum alone, so the line number is whatever the new child already holds.
        /// </summary>
        public override IScenarioExtractedDocuments FillNew(IScenarioExtractedDocuments udoChild, ScenarioExtractedDocuments model)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;

            if (!(model.U_DocType is null))
            {
                udoChild.U_DocType = model.U_DocType;
            }
            if (model.U_ExtractProject != null)
            {
                udoChild.U_ExtractProject = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExtractProject.Value);
            }
            if (model.U_ExtractClassification != null)
            {
                udoChild.U_ExtractClassification = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExtractClassification.Value);
            }
            if (model.U_ExtractOcrCode != null)
            {
                udoChild.U_ExtractOcrCode = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExtractOcrCode.Value);
            }
            if (model.U_ExtractOcrCode2 != null)
            {
                udoChild.U_ExtractOcrCode2 = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExtractOcrCode2.Value);
            }
            if (model.U_ExtractOcrCode3 != null)
            {
                udoChild.U_ExtractOcrCode3 = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExtractOcrCode3.Value);
            }
            if (model.U_ExtractOcrCode4 != null)
            {
                udoChild.U_ExtractOcrCode4 = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExtractOcrCode4.Value);
            }
            if (model.U_ExtractOcrCode5 != null)
            {
                udoChild.U_ExtractOcrCode5 = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExtractOcrCode5.Value);
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        /// <summary>
        /// Repeats the FillNew copy, adding the line number. This protected override is the only
        /// writing method in the file that sets U_LineNum.
        /// </summary>
        protected override IScenarioExtractedDocuments FillNewExtended(IScenarioExtractedDocuments udoChild, ScenarioExtractedDocuments model)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;


            // Written first and without a null test, through the string indexer rather than a
            // typed property, so whatever the model holds reaches the UDO before the optional
            // fields.
            udoChild["U_LineNum"] = model.U_LineNum;

            if (!(model.U_DocType is null))
            {
                udoChild.U_DocType = model.U_DocType;
            }
            if (model.U_ExtractProject != null)
            {
                udoChild.U_ExtractProject = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExtractProject.Value);
            }
            if (model.U_ExtractClassification != null)
            {
                udoChild.U_ExtractClassification = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExtractClassification.Value);
            }
            if (model.U_ExtractOcrCode != null)
            {
                udoChild.U_ExtractOcrCode = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExtractOcrCode.Value);
            }
            if (model.U_ExtractOcrCode2 != null)
            {
                udoChild.U_ExtractOcrCode2 = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExtractOcrCode2.Value);
            }
            if (model.U_ExtractOcrCode3 != null)
            {
                udoChild.U_ExtractOcrCode3 = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExtractOcrCode3.Value);
            }
            if (model.U_ExtractOcrCode4 != null)
            {
                udoChild.U_ExtractOcrCode4 = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExtractOcrCode4.Value);
            }
            if (model.U_ExtractOcrCode5 != null)
            {
                udoChild.U_ExtractOcrCode5 = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ExtractOcrCode5.Value);
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
