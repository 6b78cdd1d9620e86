/*
 * Declares a schedule attachment row holding a path, a file name and a date.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule
{
    /// <summary>
    /// Unlike the other child rows, it has no child bean attribute and no ignore attributes on its
    /// bookkeeping members.
    /// </summary>
    public interface IAttachment : IUDOChildBean, IEnumerable<IAttachment>
    {
        String Code { get; }
        Int32 LineId { get; }
        String Object { get; }
        Int32 LogInst { get; }

        String U_Path { get; set; }
        String U_FileName { get; set; }
        DateTime U_AttDate { get; set; }
    }
}
