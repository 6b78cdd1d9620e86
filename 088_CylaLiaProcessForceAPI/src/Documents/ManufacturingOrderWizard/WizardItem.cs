/*
 * Plain data holder for one item entered in the wizard: what to make, how much, where, for whom,
 * from which base document and how to schedule it. Dates and times are kept in separate DateTime
 * pairs, such as DueDate with DueTime. It has no logic; other code fills and reads it.
 */
using System;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    /// <summary>
    /// Base info about item
    /// </summary>
    internal class WizardItem
    {
        public string BOMCode { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string Revision { get; set; }
        public double Quantity { get; set; }
        public string WhsCode { get; set; }
        public DateTime DueDate { get; set; }
        public DateTime DueTime { get; set; }
        public string CardCode { get; set; }
        public string BaseType { get; set; }
        public string BaseKey { get; set; }
        public int? BaseLineNum { get; set; }
        public string BaseDocIdentifier { get; set; }
        public string Project { get; set; }
        public int Priority { get; set; }

        /// <summary>
        /// Scheduling method for header MO
        /// </summary>
        public PF_MORSchedulingMthd SchedulingMethod { get; set; }

        public string Classification { get; set; }
        public DateTime ScheduledDate { get; set; }
        public DateTime ScheduledTime { get; set; }

        /// <summary>
        /// Recommended document start date
        /// </summary>
        public DateTime RecommendedDate { get; set; }

        public DateTime RecommendedTime { get; set; }
        public string Key { get; set; }
    }
}
