/*
 * Two flags for moving demand entities and demand documents automatically.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP
{
    public interface IEntityDependencyOptions
    {
        bool AutoMoveDemandEntity { get; set; }
        bool AutoMoveDemandDocument { get; set; }
    }
}
