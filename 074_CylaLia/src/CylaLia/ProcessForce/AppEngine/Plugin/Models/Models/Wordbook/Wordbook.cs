/*
 * Models a wordbook entry keyed by a read-only Code, with read-only system fields, a required word
 * code, a name and remarks, and property fields for items, tests, resources, operations and
 * operation I/O.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Wordbook
{
    public class Wordbook : AppEngineUdo, ICloneable
    {
        [ReadOnlyAttribute(true)]
        [Key]
        public string Code { get; set; }

        [ReadOnlyAttribute(true)]
        public string Name { get; set; }

        [ReadOnlyAttribute(true)]
        public int DocEntry { get; set; }

        [ReadOnlyAttribute(true)]
        public string Object { get; set; }

        [ReadOnlyAttribute(true)]
        public int LogInst { get; set; }

        [ReadOnlyAttribute(true)]
        public int UserSign { get; set; }

        /// <summary>
        /// Required makes validation reject a missing or empty word code, while Code itself is
        /// read-only.
        /// </summary>
        [Required]
        public string U_WordCode { get; set; }

        public string U_WordName { get; set; }

        public string U_WordRemarks { get; set; }

        public string U_ItemProp { get; set; }

        public string U_TestProp { get; set; }

        public string U_RscProp { get; set; }

        public string U_OperProp { get; set; }

        public string U_OperIoProp { get; set; }
        /// <summary>
        /// Every field is a string or an int, so the shallow copy shares no mutable state with the
        /// original.
        /// </summary>
        Object ICloneable.Clone()
        {
            return (Wordbook)this.MemberwiseClone();
        }

        public Wordbook Clone()
        {
            return (Wordbook)this.MemberwiseClone();
        }
    }
}
