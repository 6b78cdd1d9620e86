/*
 * Models a weighing document keyed by DocEntry, with read-only document system fields and editable
 * status, employee, source, terminal and base references, plus a contained list of
 * WeightDocumentLine rows. Clone copies the header shallowly, so the copy and the original share
 * the same Lines list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess
{
    public class WeightDocument : AppEngineUdo, ICloneable
    {
        [ReadOnlyAttribute(true)]
        [Key]
        public int DocEntry { get; set; }

        [ReadOnlyAttribute(true)]
        public int DocNum { get; set; }

        [ReadOnlyAttribute(true)]
        public int Period { get; set; }

        [ReadOnlyAttribute(true)]
        public int Instance { get; set; }

        public int? Series { get; set; }

        [ReadOnlyAttribute(true)]
        public string Object { get; set; }

        [ReadOnlyAttribute(true)]
        public int LogInst { get; set; }

        [ReadOnlyAttribute(true)]
        public int UserSign { get; set; }

        /// <summary>
        /// Status is the read-only system status; the document's own state is held apart in
        /// U_Status as a nullable WeightDocumentStatus.
        /// </summary>
        [ReadOnlyAttribute(true)]
        public string Status { get; set; }


        public string U_Remarks { get; set; }

        public WeightDocumentStatus? U_Status { get; set; }

        public int? U_EmpID { get; set; }

        public int? U_BaseRscLineNum { get; set; }

        public string U_Source { get; set; }

        public int? U_MorEntry { get; set; }

        public string U_TerminalID { get; set; }

        /// <summary>
        /// Contained lines are reached only through this document, which is why their U_LineNum
        /// keys need to be unique only within it.
        /// </summary>
        [ContainedAttribute]
        public List<WeightDocumentLine> Lines { get; set; }

        Object ICloneable.Clone()
        {
            return (WeightDocument)this.MemberwiseClone();
        }

        public WeightDocument Clone()
        {
            return (WeightDocument)this.MemberwiseClone();
        }
    }
}
