/*
 * Both overloads hand their work to one static rule instance. One computes times from task and
 * general settings. The other passes the task entity by ref, so the rule can replace the caller's
 * reference.
 */
using CylaLia.ProcessForce.Scheduling.Settings;
using CylaLia.ProcessForce.Scheduling.Task;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.Scheduling.TimeCalculation
{
    [Log("extreeme", AttributeTargetTypes = "CylaLia.ProcessForce.Scheduling.*")]
    internal class TimeCalculationManager
    {
        /// <summary>
        /// Every call uses this one instance, so replacing it changes the result of both overloads.
        /// </summary>
        private static ITimeCalculationRule defaultRule = new StandardPFCalculationRule();

        public static ITimesBase Calculate(ITaskSettings taskSetting, ISchuedulingSettings generalSettings)
        {
            return defaultRule.Calculate(taskSetting, generalSettings);
        }

        public static void Calculate(ref ITaskEntity item, ISchuedulingSettings generalSettings)
        {
            defaultRule.Calculate(ref item, generalSettings);
        }
    }
}
