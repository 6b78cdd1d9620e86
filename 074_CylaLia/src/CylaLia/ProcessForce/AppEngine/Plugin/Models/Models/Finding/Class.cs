/*
 * One child row of a Finding, pairing a class code with a category code, keyed by its read-only
 * line number.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Finding
{
    public class Class : AppEngineUdo, ICloneable
    {
        public string U_ClassCode { get; set; }

        public string U_CategoryCode { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Shallow copy, and with only strings and an int the copy is independent of the original.
        /// </summary>
        public new Class Clone()
        {
            return (Class) MemberwiseClone();
        }
    }
}
