/*
 * Settings object with two switches that both default to true.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Engine
{
    public class EntityDependencyOptions : IEntityDependencyOptions
    {
        public bool AutoMoveDemandEntity { get; set; } = true;
        public bool AutoMoveDemandDocument { get; set; } = true;
    }
}
