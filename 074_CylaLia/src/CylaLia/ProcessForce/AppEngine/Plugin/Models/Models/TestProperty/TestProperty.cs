/*
 * A test property header whose Words list holds contained child rows reached only through the
 * property. U_TestPrpGrpCode is a plain string, so this class does not check any link it makes to
 * a group by code. Clone is shallow and shares the Words list with the original.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProperty
{
    public class TestProperty : AppEngineUdo, ICloneable
    {

        [ReadOnly(true)]
        [Key]
        public string Code { get; set; }

        [ReadOnly(true)]
        public string Name { get; set; }

        [ReadOnly(true)]
        public int DocEntry { get; set; }

        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        [ReadOnly(true)]
        public int UserSign { get; set; }

        /// <summary>
        /// Required makes DataAnnotations validation reject a null, empty or whitespace-only code.
        /// </summary>
        [Required]
        public string U_TestPrpCode { get; set; }

        public string U_TestPrpName { get; set; }

        public string U_TestPrpRemarks { get; set; }

        public string U_TestPrpGrpCode { get; set; }

        [ContainedAttribute]
        public List<TestPropertyWords> Words { get; set; }
        
        object ICloneable.Clone()
        {
            return (TestProperty)MemberwiseClone();
        }

        public TestProperty Clone()
        {
            return (TestProperty)MemberwiseClone();
        }
    }
}
