/*
 * A scenario rule row that pairs a document type string in U_DocType with separate YesNoType?
 * extract flags: one for project, one for classification and five numbered OcrCode flags. It is
 * keyed by U_LineNum. It holds no lists, so Clone's shallow copy is independent.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    public class ScenarioExtractedDocuments : AppEngineUdo, ICloneable
    {
        public string U_DocType { get; set; }

        public YesNoType? U_ExtractProject { get; set; }

        public YesNoType? U_ExtractClassification { get; set; }

        public YesNoType? U_ExtractOcrCode { get; set; }

        public YesNoType? U_ExtractOcrCode2 { get; set; }

        public YesNoType? U_ExtractOcrCode3 { get; set; }

        public YesNoType? U_ExtractOcrCode4 { get; set; }

        public YesNoType? U_ExtractOcrCode5 { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (ScenarioExtractedDocuments)this.MemberwiseClone();
        }

        public ScenarioExtractedDocuments Clone()
        {
            return (ScenarioExtractedDocuments)this.MemberwiseClone();
        }
    }
}
