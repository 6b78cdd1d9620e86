/*
 * Declares a lead time record mapped to @CT_PF_OBLT. It is keyed by a settable Code and carries
 * card, transport, address and flag fields. IsValid checks the record and returns its problems
 * through out parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.MRP.BPLeadTime
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "BPLeadTime", TableName = "@CT_PF_OBLT")]
    public interface IBPLeadTime : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }

        [AppEnginePropertyIgnore]
        string Name { get; set; }

        [AppEnginePropertyIgnore]
        DateTime UpdateDate { get; set; }

        /// <summary>
        /// U_Priority carries AppEnginePropertyReadOnly yet still declares a setter.
        /// </summary>
        [AppEnginePropertyReadOnly]
        int U_Priority { get; set; }

        string U_CardCode { get; set; }

        int U_TrnspCode { get; set; }

        string U_Address { get; set; }

        /// <summary>
        /// DefaultValue from System.ComponentModel records Yes for U_Active and No for U_Add only
        /// as metadata. The attribute does not set the property itself, so whatever reads it
        /// decides when the default applies.
        /// </summary>
        [DefaultValue(YesNoType.Yes)]
        YesNoType U_Active { get; set; }

        [DefaultValue(YesNoType.No)]
        YesNoType U_Add { get; set; }

        [AppEngineProperty(Required = true)]
        int U_LeadTime { get; set; }

        /// <summary>
        /// IsValid returns a bool and fills ErrorMsg plus a list of (FieldName, ErrorMessage)
        /// tuples, so one call can report several failing fields.
        /// </summary>
        bool IsValid(out string ErrorMsg, out List<(string FieldName, string ErrorMessage)> FailedFields);
    }
}
