/*
 * A test protocol group made of system fields plus a group code, name and remarks. With no child
 * lists, Clone's shallow copy shares no mutable field that this class declares.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolGroup
{
    public class TestProtocolGroup : AppEngineUdo, ICloneable
    {
        #region properties
        /// <summary>
        /// Code is the key, and ReadOnly(true) marks it read-only only as metadata.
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
        /// Unlike U_TestPrpGrpCode in TestPropertyGroup, U_GrpCode carries no Required attribute,
        /// so validation accepts a null group code.
        /// </summary>
        public string U_GrpCode { get; set; }

        public string U_GrpName { get; set; }

        public string U_GrpRemarks { get; set; }

        #endregion

        object ICloneable.Clone()
        {
            return (TestProtocolGroup)MemberwiseClone();
        }

        public TestProtocolGroup Clone()
        {
            return (TestProtocolGroup)MemberwiseClone();
        }
    }
}
