/*
 * Models a temporary time registration header with resource, operation, employee, labour and
 * status fields, plus two contained collections, Lines and Materials, that the OData model exposes
 * only through this parent. Clone copies the header field by field; the two lists are shared with
 * the copy rather than duplicated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using Microsoft.AspNet.OData.Builder;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry
{
    public class TimeTempRegEntry : AppEngineUdo, ICloneable
    {
        [Key]
        public string Code { get; set; }
        public string Name { get; set; }

        public int? U_BaseEntry { get; set; }

        public int? U_BaseNum { get; set; }

        public DateTime? U_DocDate { get; set; }

        public string U_RscCode { get; set; }

        public int? U_RscLine { get; set; }


        public string U_Status { get; set; }

        public string U_OprCode { get; set; }

        public string U_OprName { get; set; }

        public int? U_OprSequence { get; set; }

        public int? U_EmplID { get; set; }

        public string U_ParentCode { get; set; }

        public string U_LabourCode { get; set; }

        public string U_Remark { get; set; }

        /// <summary>
        /// Because Lines is contained, each line is addressed under its parent entry, so a
        /// TimeTempRegLines key needs to be unique only within one entry.
        /// </summary>
        [ContainedAttribute]
        public List<TimeTempRegLines> Lines { get; set; }

        [ContainedAttribute]
        public List<TimeTempMaterials> Materials { get; set; }

        Object ICloneable.Clone()
        {
            return (TimeTempRegEntry)this.MemberwiseClone();
        }

        /// <summary>
        /// Adding to Lines or Materials on the clone also changes the original, since both objects
        /// refer to the same list instances.
        /// </summary>
        public TimeTempRegEntry Clone()
        {
            return (TimeTempRegEntry)this.MemberwiseClone();
        }
    }
}
