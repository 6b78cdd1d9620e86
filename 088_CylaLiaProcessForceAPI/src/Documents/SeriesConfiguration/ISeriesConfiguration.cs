/*
 * Describes a series configuration record holding two series identifiers as strings, one for
 * manufacturing orders and one for production orders, plus read-only system fields.
 */
namespace CylaLia.ProcessForce.API.Documents.SeriesConfiguration
{
    using System;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.ProcessForce.API.Core;

    /// <summary>
    /// Unlike the other beans in this folder it carries no AppEngineUDOBean attribute and no
    /// property attributes.
    /// </summary>
    public interface ISeriesConfiguration : IUDOBean, IDisposable
    {
        string Code { get; }

        string Name { get; }

        int DocEntry { get; }

        string Canceled { get; }

        string Object { get; }

        int LogInst { get; }

        int UserSign { get; }

        string Transfered { get; }

        DateTime CreateDate { get; }

        DateTime CreateTime { get; }

        DateTime UpdateDate { get; }

        DateTime UpdateTime { get; }

        string DataSource { get; }

        string U_ManOrderSeriesId { get; set; }

        string U_ProdOrderSeriesId { get; set; }
    }
}
