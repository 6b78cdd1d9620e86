/*
 * One word row of a test property: a single U_WordCode keyed by U_LineNum inside the owning
 * property's Words list. Clone copies both declared fields, and both are immutable values.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProperty
{
    public class TestPropertyWords : AppEngineUdo, ICloneable
    {
       
        public string U_WordCode { get; set; }

        [ReadOnly(true)]
        [Key]
        public Int32 U_LineNum { get; set; }


        object ICloneable.Clone()
        {
            return (TestPropertyWords)MemberwiseClone();
        }

        public TestPropertyWords Clone()
        {
            return (TestPropertyWords)MemberwiseClone();
        }
    }
}
