/*
 * A named template record keyed by its string Code, holding the template text in U_Template along
 * with a name and remarks, and it has no child rows.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ExpiryDateEvalTemplate
{
    public class ExpiryDateEvalTemplate : AppEngineUdo, ICloneable
    {
        [Key]
        public string Code { get; set; }

        public string U_TemplateName { get; set; }

        public string U_Remarks { get; set; }

        public string U_Template { get; set; }
        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Shallow copy, and since every property is a string the copy shares no mutable state.
        /// </summary>
        public new ExpiryDateEvalTemplate Clone()
        {
            return (ExpiryDateEvalTemplate)MemberwiseClone();
        }
    }
}
