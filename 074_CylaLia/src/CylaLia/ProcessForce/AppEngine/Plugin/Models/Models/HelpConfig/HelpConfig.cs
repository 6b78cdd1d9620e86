/*
 * Links a form type and an item unique id to a help file path. The record is keyed by string Code
 * and carries the same read-only system fields as the other master records here.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.HelpConfig
{
    public class HelpConfig : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// ReadOnly marks these fields as not editable for tools that honour the attribute, but the
        /// setters are public, so code can still assign them.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public string Code { get; set; }

        [ReadOnly(true)]
        public string Name { get; set; }

        [ReadOnly(true)]
        public int DocEntry { get; set; }

        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        [ReadOnly(true)]
        public int UserSign { get; set; }

        public string U_PFVersion { get; set; }

        public string U_PFDBVersion { get; set; }
        
        public string U_FormType { get; set; }
        
        public string U_ItemUniqueId { get; set; }
        
        /// <summary>
        /// The path is a plain string, and nothing here checks its format.
        /// </summary>
        public string U_HelpFilePath { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Shallow copy, and with only strings and ints the copy shares no mutable state.
        /// </summary>
        public new HelpConfig Clone()
        {
            return (HelpConfig)MemberwiseClone();
        }

    }
}
