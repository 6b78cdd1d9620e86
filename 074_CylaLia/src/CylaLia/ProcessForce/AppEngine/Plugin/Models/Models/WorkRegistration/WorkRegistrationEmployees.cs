/*
 * Holds one employee row of a work registration, giving an employee ID and a quality time value,
 * keyed by line number within WorkRegistration.Employees.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration
{
    public class WorkRegistrationEmployees : AppEngineUdo, ICloneable
    {
        [ReadOnlyAttribute(true)]
        public string Code { get; set; }

        [ReadOnlyAttribute(true)]
        public string Object { get; set; }

        [ReadOnlyAttribute(true)]
        public int LogInst { get; set; }

        /// <summary>
        /// Spelled U_EmpId with a lowercase d, unlike U_EmpID on other models here, so queries must
        /// use this exact name.
        /// </summary>
        public int? U_EmpId { get; set; }

        public int? U_QualityTime { get; set; }


        [ReadOnlyAttribute(true)]
        [Key]
        public int U_LineNum { get; set; }

        Object ICloneable.Clone()
        {
            return (WorkRegistrationEmployees)this.MemberwiseClone();
        }

        public WorkRegistrationEmployees Clone()
        {
            return (WorkRegistrationEmployees)this.MemberwiseClone();
        }
    }
}
