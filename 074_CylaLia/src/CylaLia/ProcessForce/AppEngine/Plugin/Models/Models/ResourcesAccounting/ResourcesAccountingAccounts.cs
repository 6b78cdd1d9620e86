/*
 * Holds one account-assignment line of resource accounting, keyed by U_LineNum. Every field is a
 * plain account string with no checks. The fields form two groups of twelve, each covering the
 * Queue, Setup, Run and Stock stages, and three further accounts follow. Clone returns a shallow
 * copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourcesAccounting
{
    public class ResourcesAccountingAccounts : AppEngineUdo, ICloneable
    {
        public string U_Title { get; set; }

        /// <summary>
        /// First group: for each stage prefix there are three fields, with suffixes TA, TFOA and
        /// TVOA. For example, the Queue fields are U_QueueTA, U_QueueTFOA and U_QueueTVOA.
        /// </summary>
        public string U_QueueTA { get; set; }
        public string U_QueueTFOA { get; set; }

        public string U_QueueTVOA { get; set; }

        public string U_SetupTA { get; set; }
        public string U_SetupTFOA { get; set; }

        public string U_SetupTVOA { get; set; }

        public string U_RunTA { get; set; }
        public string U_RunTFOA { get; set; }

        public string U_RunTVOA { get; set; }

        public string U_StockTA { get; set; }
        public string U_StockTFOA { get; set; }

        public string U_StockTVOA { get; set; }

        /// <summary>
        /// Second group: the same four stages, with suffixes TVA, TFOVA and TVOVA.
        /// </summary>
        public string U_QueueTVA { get; set; }
        public string U_QueueTFOVA { get; set; }

        public string U_QueueTVOVA { get; set; }

        public string U_SetupTVA { get; set; }
        public string U_SetupTFOVA { get; set; }

        public string U_SetupTVOVA { get; set; }

        public string U_RunTVA { get; set; }
        public string U_RunTFOVA { get; set; }

        public string U_RunTVOVA { get; set; }

        public string U_StockTVA { get; set; }
        public string U_StockTFOVA { get; set; }

        public string U_StockTVOVA { get; set; }

        /// <summary>
        /// These three account fields are not tied to any stage prefix.
        /// </summary>
        public string U_WIP { get; set; }
        public string U_WipOffPlAc { get; set; }
        public string U_ResOffPlAc { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public ResourcesAccountingAccounts Clone()
        {
            return (ResourcesAccountingAccounts)this.MemberwiseClone();
        }
    }

}
