/*
 * Exported through MEF as the ILogsService. The class declares only an empty constructor.
 */
using System.ComponentModel.Composition;

namespace CylaLia.LabelPrinting.Manager.Logs.Models
{
    [Export(typeof(ILogsService))]
    public class LogsService : ILogsService
    {
        public LogsService()
        {
        }
    }
}
