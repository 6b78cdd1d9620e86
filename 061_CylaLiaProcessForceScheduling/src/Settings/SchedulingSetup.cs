/*
 * Holds two scheduling switches: adding setup when rescheduling and taking relations into account.
 */
namespace CylaLia.ProcessForce.Scheduling.Settings
{
    internal class SchedulingSetup : ISchuedulingSettings
    {
        public bool AddSetupOnRescheduling { get; set; }

        public bool TakeIntoAccountRelations { get; set; }
    }
}
