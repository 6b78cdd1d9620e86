namespace CylaLia.ProcessForce.Scheduling.ScheduleManager
{
    /// <summary>
    /// Options a calculation step ran with.
    /// </summary>
    internal interface ICalcualtionOptions
    {
    }
}
