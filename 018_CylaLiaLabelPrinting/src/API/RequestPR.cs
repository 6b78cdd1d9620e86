using System;
using System.Diagnostics;
using System.Threading;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Utilities;
using CylaLia.LabelPrinting.Core.ProcessLog;

namespace CylaLia.LabelPrinting.API
{
    /// <summary>
    /// A queued request while the service processes it: its model, its state in the queue, the printer
    /// it reserved, its worker thread, timings and the template counts.
    /// </summary>
    public class RequestPR
    {
        public RequestPR(RequestBM request)
        {
            RequestBM = request;
            Status = RequestStatusEnum.Awaiting;
            timer = Stopwatch.StartNew();
        }

        public RequestBM RequestBM { get; }
        public RequestStatusEnum Status { get; private set; }
        public Thread Thread { get; private set; }
        public Stopwatch timer { get; }
        public IRequestProcessSession ProcessLog { get; set; }
        public string PrinterKey { get; set; }
        public string FailureMessage { get; set; }
        public int ProcessedTime { get; set; }
        public int PrintingInSeconds { get; set; }
        public int NumberOfTemplatesGoingToPrint { get; set; }
        public int NumberOfTemplatesNotPrinter { get; set; }
        public int NumberOfTemplatesPrinterSuccessfully { get; private set; }

        public void InMotion(Thread thread)
        {
            Thread = thread;
            Status = RequestStatusEnum.Executing;
        }

        /// <summary>Marks the request finished and counts the templates printed.</summary>
        public void JobWellDone()
        {
            Status = RequestStatusEnum.Finished;
            timer.Stop();
            NumberOfTemplatesPrinterSuccessfully = Math.Max(0, NumberOfTemplatesGoingToPrint - NumberOfTemplatesNotPrinter);
        }

        /// <summary>The timing line of the request for the RequestTimer log.</summary>
        public string LogRequest()
        {
            return $"{RequestBM.TDT.RequestId};{RequestBM.TDT.Status};{PrinterKey};{NumberOfTemplatesGoingToPrint};{NumberOfTemplatesPrinterSuccessfully};{ProcessedTime};{PrintingInSeconds};{timer.Elapsed.TotalSeconds:0.###}";
        }
    }
}
