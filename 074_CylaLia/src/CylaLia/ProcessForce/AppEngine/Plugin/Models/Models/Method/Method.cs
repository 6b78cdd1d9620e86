/*
 * Holds one method record with a string Code key, a name, a description and a class code. Both
 * Clone methods return a shallow MemberwiseClone copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Method
{
    public class Method : AppEngineUdo, ICloneable
    {


        [Key]
        public string Code { get; set; }
        public string Name { get; set; }
        public string U_Description { get; set; }
        public string U_ClassCode { get; set; }
        object ICloneable.Clone()
        {
            return (Method)this.MemberwiseClone();
        }

        public Method Clone()
        {
            return (Method)this.MemberwiseClone();
        }

    }
}
