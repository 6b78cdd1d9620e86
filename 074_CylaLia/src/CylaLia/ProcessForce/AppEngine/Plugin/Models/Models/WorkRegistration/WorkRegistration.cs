/*
 * Models a work registration with a reference number, a numeric work result and remarks, plus two
 * contained lists: manufacturing-order rows and employee rows. The header's system fields are
 * read-only and Code is its key. Clone is shallow, so both lists are shared between the copy and
 * the original.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Resource;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration
{
    public class WorkRegistration : AppEngineUdo, ICloneable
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

        public string U_RefNo { get; set; }

        /// <summary>
        /// The work result is a nullable double, so an unset result stays distinct from zero.
        /// </summary>
        public double? U_WorkResult { get; set; }

        public string U_Remarks { get; set; }
        [ContainedAttribute]
        public List<WorkRegistrationManufacturingOrders> ManufacturingOrders { get; set; }

        [ContainedAttribute]
        public List<WorkRegistrationEmployees> Employees { get; set; }

        /// <summary>
        /// Changes made through the clone's ManufacturingOrders or Employees lists show up in the
        /// original too.
        /// </summary>
        Object ICloneable.Clone()
        {
            return (WorkRegistration) this.MemberwiseClone();
        }

        public WorkRegistration Clone()
        {
            return (WorkRegistration)this.MemberwiseClone();
        }
    }
}
