/*
 * A test protocol template made of a header with a code, name, group code and validity dates, plus
 * a Properties list of contained child rows reached only through the template. Clone makes a
 * shallow copy in which the original and the copy share the Properties list.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Models;
using CylaLia.AppEngine.Base.Infrastructure.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolTemplate
{
    public class TestProtocolTemplate : AppEngineUdo, ICloneable
    {
        #region properties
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
        /// U_TemplateCode carries no Required attribute, so DataAnnotations validation accepts a
        /// null or empty value.
        /// </summary>
        public string U_TemplateCode { get; set; }

        public string U_TemplateName { get; set; }

        public string U_Remarks { get; set; }

        public string U_GrpCode { get; set; }

        public DateTime? U_ValidFromDate { get; set; }

        public DateTime? U_ValidToDate { get; set; }
        #endregion

        /// <summary>
        /// Properties stays null until assigned, because nothing in this class creates an empty
        /// list.
        /// </summary>
        [ContainedAttribute]
        public List<TestProtocolTemplateProperties> Properties { get; set; }
        object ICloneable.Clone()
        {
            return (TestProtocolTemplate)MemberwiseClone();
        }

        public TestProtocolTemplate Clone()
        {
            return (TestProtocolTemplate)MemberwiseClone();
        }
    }
}
