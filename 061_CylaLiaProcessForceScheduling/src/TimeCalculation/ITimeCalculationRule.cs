/*
 * Time-calculation rule, logged through PostSharp. One overload returns effort times built from
 * the task and general settings. The other receives the task entity by ref and can replace it.
 */
using CylaLia.ProcessForce.Scheduling.Settings;
using CylaLia.ProcessForce.Scheduling.Task;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.Scheduling.TimeCalculation {
    [Log]
    internal interface ITimeCalculationRule {
		ITimesBase Calculate(ITaskSettings taskSetting, ISchuedulingSettings generalSettings);

		void Calculate(ref ITaskEntity item, ISchuedulingSettings generalSettings);
    }
}
