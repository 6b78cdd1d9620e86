/*
 * Holds one child line of an MRP order recommendation. It carries a source recommendation code,
 * base document entry and line, an identifier name, document type, item and revision, and an
 * inventory quantity. It also holds classification, project and five OcrCode strings, and has no
 * Code of its own.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MRPOrderRecomendations
{
    public class MRPOrderRecomendationLinks : AppEngineUdo, ICloneable
    {

        public string U_SourceRecCode { get; set; }
        public int? U_BaseDocEntry { get; set; }
        public string U_IdentifierName { get; set; }
        public double? U_InverntoryQty { get; set; }
        public int? U_BaseLineNum { get; set; }
        public string U_DocType { get; set; }
        public string U_ItemCode { get; set; }
        public string U_Revision { get; set; }
        public string U_Classification { get; set; }
        public string U_Project { get; set; }
        public string U_OcrCode { get; set; }
        public string U_OcrCode2 { get; set; }
        public string U_OcrCode3 { get; set; }
        public string U_OcrCode4 { get; set; }
        public string U_OcrCode5 { get; set; }
        /// <summary>
        /// U_LineNum is a non-nullable int marked read-only, so a new line reads 0 until a number
        /// is filled in; it is this line's key and is reached through the parent's contained Links
        /// list.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return (MRPOrderRecomendationLinks)this.MemberwiseClone();
        }

        public MRPOrderRecomendationLinks Clone()
        {
            return (MRPOrderRecomendationLinks)this.MemberwiseClone();
        }

    }
}
