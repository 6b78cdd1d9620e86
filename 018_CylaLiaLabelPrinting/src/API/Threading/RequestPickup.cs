using System;
using System.Collections.Generic;
using CylaLia.LabelPrinting.API.Models;

namespace CylaLia.LabelPrinting.API.Threading
{
    /// <summary>A request read back as 'C' or 'R' although this service finished it, with the status it ended with.</summary>
    public class ResurrectedRequest
    {
        public RequestBM Request { get; set; }
        public string TerminalStatus { get; set; }
    }

    /// <summary>The requests to queue and the resurrected ones of one poll.</summary>
    public class PickupDecision
    {
        public List<RequestBM> ToQueue { get; } = new List<RequestBM>();
        public List<ResurrectedRequest> Resurrected { get; } = new List<ResurrectedRequest>();
    }

    /// <summary>
    /// Splits the requests of a poll into those to queue and those this service already finished.
    /// </summary>
    public class RequestPickup
    {
        private readonly CompletedRequestsTracker completed;

        public RequestPickup(CompletedRequestsTracker completed)
        {
            this.completed = completed;
        }

        public PickupDecision Decide(IEnumerable<RequestBM> requests, DateTime utcNow)
        {
            var decision = new PickupDecision();
            foreach (var r in requests)
            {
                if (completed.TryGetTerminalStatus(r.TDT.RequestId, utcNow, out string status))
                    decision.Resurrected.Add(new ResurrectedRequest { Request = r, TerminalStatus = status });
                else
                    decision.ToQueue.Add(r);
            }
            return decision;
        }
    }
}
