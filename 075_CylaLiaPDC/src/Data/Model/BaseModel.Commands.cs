using CylaLia.PDC.Data.Base;

namespace CylaLia.PDC.Data.Model
{
    // The terminal model's constructor: the background refresh its employee
    // log-in starts (BW), the log list it fills from the log emitter (LogMessageEmiter_MessageRised) and the employee
    // log-in command of EmplLoginControl.
    public partial class BaseModel
    {
        public BaseModel()
        {
            BW = new BackgroundWorkerModel(this);
            CylaLia.LogEmitter.LogMessageEmiter.MessageRised += LogMessageEmiter_MessageRised;
            EmplConnect = new BaseCommand(ExecEmplConnect);
        }

        /// <summary>The log-in button of EmplLoginControl: its parameter is the control's PasswordBox.</summary>
        public BaseCommand EmplConnect { get; set; }
    }
}
