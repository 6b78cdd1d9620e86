/*
 * Models a trade header with code, name, description and class; its rate and qualification rows
 * are contained collections addressed through the trade. Clone copies the header only, so the
 * Rates and Qualifications lists stay shared between the original and the copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Trade
{
    public class Trade : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// The string Code keys the trade, while the contained rows use their own U_LineNum keys.
        /// </summary>
        [Key]
        public string Code { get; set; }
        public string Name { get; set; }
        public string U_Description { get; set; }
        public string U_Class { get; set; }

        [ContainedAttribute]
        public List<Rate> Rates { get; set; }

        [ContainedAttribute]
        public List<Qualification> Qualifications { get; set; }

        Object ICloneable.Clone()
        {
            return (Trade)this.MemberwiseClone();
        }

        public Trade Clone()
        {
            return (Trade)this.MemberwiseClone();
        }

    }
}
