/*
 * A supplier score card keyed by Code, holding a required business-partner code, early, late, over
 * and under counts, notes and a contained list of attachment rows.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SupplierScoreCard
{
    public class SupplierScoreCard : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        [Key]
        public string Code { get; set; }
        [ReadOnly(true)]
        public int DocEntry { get; set; }
        /// <summary>
        /// Card Code
        /// </summary>
        [Required]
        public string U_BpCode { get; set; }
        /// <summary>
        /// All four counts are nullable ints, so an unset count stays null rather than 0.
        /// </summary>
        public int? U_NoOfDaysEarly { get; set; }
        public int? U_NoOfDaysLate { get; set; }
        public int? U_QuantityOver { get; set; }
        public int? U_QuantityUnder { get; set; }
        public string U_Notes { get; set; }

        [Contained]
        public List<SupplierScoreCardAttachments> Attachments { get; set; }

        object ICloneable.Clone()
        {
            return (SupplierScoreCard)base.MemberwiseClone();
        }

        /// <summary>
        /// Shallow copy: the clone shares the Attachments list instance with the original.
        /// </summary>
        public new SupplierScoreCard Clone()
        {
            return (SupplierScoreCard)base.MemberwiseClone();
        }

    }
}
