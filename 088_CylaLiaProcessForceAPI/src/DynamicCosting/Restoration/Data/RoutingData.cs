namespace CylaLia.ProcessForce.API.DynamicCosting.Restoration.Data
{
    /// <summary>
    /// Routing entry of an item costing being restored. The restoration keeps a list of them
    /// (RoutingsData) but reads no member yet.
    /// </summary>
    class RoutingData
    {
    }
}
