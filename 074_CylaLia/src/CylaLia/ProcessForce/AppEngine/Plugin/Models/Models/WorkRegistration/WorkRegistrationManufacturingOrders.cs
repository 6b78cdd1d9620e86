/*
 * Holds one manufacturing-order row of a work registration, with an order entry, U_RtgCode and
 * U_RtgOprCode, keyed by line number within WorkRegistration.ManufacturingOrders.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration
{
    public class WorkRegistrationManufacturingOrders : AppEngineUdo, ICloneable
    {
        public int? U_DocEntry { get; set; }

        public string U_RtgCode { get; set; }

        /// <summary>
        /// U_RtgOprCode is a nullable int while U_RtgCode is a string, so the two are not
        /// interchangeable.
        /// </summary>
        public int? U_RtgOprCode { get; set; }
        [ReadOnlyAttribute(true)]
        [Key]
        public int U_LineNum { get; set; }
        Object ICloneable.Clone()
        {
            return (WorkRegistrationManufacturingOrders)this.MemberwiseClone();
        }

        public WorkRegistrationManufacturingOrders Clone()
        {
            return (WorkRegistrationManufacturingOrders)this.MemberwiseClone();
        }
    }
}
