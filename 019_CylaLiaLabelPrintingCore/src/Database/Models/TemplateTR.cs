using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Models
{
    /// <summary>
    /// A printing template (CT_LP_PRINTINGTEMPLATES).
    /// </summary>
    public class TemplateTR : BaseTR, ICloneable
    {
        public TemplateTR()
        {
            TableName = "CT_LP_PRINTINGTEMPLATES";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SQL;
        }

        [IsDbKey(true)]
        [DbColumn("TemplateCode")]
        public string TemplateCode { get; set; }
        [DbColumn("TemplateName")]
        public string TemplateName { get; set; }
        [DbColumn("Description")]
        public string Description { get; set; }


        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
