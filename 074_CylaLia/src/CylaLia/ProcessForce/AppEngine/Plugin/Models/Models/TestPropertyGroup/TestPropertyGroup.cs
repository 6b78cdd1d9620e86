/*
 * A test property group made of system fields plus a group code, name and remarks. With no child
 * lists, Clone's shallow copy shares no mutable field that this class declares.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestPropertyGroup
{
    
    public class TestPropertyGroup : AppEngineUdo, ICloneable
    {

        #region properties
        /// <summary>
        /// ReadOnly(true) on the system fields is metadata only and does not prevent assignment.
        /// </summary>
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
        /// U_TestPrpGrpCode is the only Required field, and Code, the key, carries no Required
        /// attribute.
        /// </summary>
        [Required]
        public string U_TestPrpGrpCode { get; set; }

        public string U_TestPrpGrpName { get; set; }

        public string U_TestPrpGrpRemarks { get; set; }
        #endregion        

        object ICloneable.Clone()
        {
            return (TestPropertyGroup)MemberwiseClone();
        }

        public TestPropertyGroup Clone()
        {
            return (TestPropertyGroup)MemberwiseClone();
        }
    }
}
