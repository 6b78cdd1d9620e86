/*
 * A checkpoint template made of header fields, most of them nullable strings or nullable enums.
 * Its two contained OData child lists, Findings and CheckPointValues, are reached only through
 * their checkpoint. Clone makes a shallow copy, so the original and the copy share both lists, and
 * code that edits a clone's child rows must replace the lists first.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TemplateCheckpoint
{
    public class TemplateCheckpoint : AppEngineUdo, ICloneable
    {

        #region properties

        /// <summary>
        /// Code is the key and, unlike Name, is not marked ReadOnly.
        /// </summary>
        [Key]
        public string Code { get; set; }

        [ReadOnly(true)]
        public string Name { get; set; }

        public string U_CheckScope { get; set; }

        public CheckpointType? U_Type { get; set; }

        public string U_MIClass { get; set; }

        public string U_MICategory { get; set; }

        public string U_MICode { get; set; }

        public string U_MIName { get; set; }

        public string U_MeterType { get; set; }

        public string U_Aspect { get; set; }

        public string U_AspectDescription { get; set; }

        public string U_PointType { get; set; }

        public string U_PointTypeDescription { get; set; }

        public string U_UoM { get; set; }

        public string U_Remarks { get; set; }

        /// <summary>
        /// Each YesNoType? flag has three states: null when unset, otherwise one of the enum's
        /// values.
        /// </summary>
        public YesNoType? U_RequiredEntry { get; set; }

        public YesNoType? U_Done { get; set; }

        public YesNoType? U_FollowUp { get; set; }

        public FollowUpSource? U_SourceFollowUp { get; set; }

        public string U_TemplateMainOrder { get; set; }

        public MaintenanceOrderStatus? U_MainOrderStatus { get; set; }

        public string U_MainOrderPriority { get; set; }

        public string U_Memo { get; set; }



        #endregion




        #region Nav

        /// <summary>
        /// Findings and CheckPointValues stay null until assigned, because nothing in this class
        /// creates empty lists.
        /// </summary>
        [ContainedAttribute]
        public List<Findings> Findings { get; set; }

        [ContainedAttribute]
        public List<CheckPointValues> CheckPointValues { get; set; }
        #endregion

        object ICloneable.Clone()
        {
            return (TemplateCheckpoint)MemberwiseClone();
        }

        public TemplateCheckpoint Clone()
        {
            return (TemplateCheckpoint)MemberwiseClone();
        }
    }
}
