/*
 * Represents one qualification row of a trade, contained in Trade.Qualifications and keyed by line
 * number. Code, Object and LogInst are marked read-only, while the qualification code, description
 * and class are the editable fields.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Trade
{
    public class Qualification : AppEngineUdo, ICloneable
    {
        [ReadOnlyAttribute(true)]
        public string Code { get; set; }

        [ReadOnlyAttribute(true)]
        public string Object { get; set; }

        [ReadOnlyAttribute(true)]
        public int LogInst { get; set; }

        public string U_QualificationCode { get; set; }

        public string U_Description { get; set; }

        public string U_Class { get; set; }

        /// <summary>
        /// The line number is the key rather than Code, so rows are told apart by their line number
        /// within one trade.
        /// </summary>
        [ReadOnlyAttribute(true)]
        [Key]
        public int U_LineNum { get; set; }

        Object ICloneable.Clone()
        {
            return (Qualification)this.MemberwiseClone();
        }

        public Qualification Clone()
        {
            return (Qualification)this.MemberwiseClone();
        }
    }
}
