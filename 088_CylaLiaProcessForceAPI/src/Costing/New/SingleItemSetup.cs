/*
 * Pairs a routing code with the batch size to use for it.
 */
using System;

namespace CylaLia.ProcessForce.API.Costing.New {
    public class SingleItemSetup {

        public string RoutingCode { get; set; }

        public Double BatchSize { get; set; }
    }
}
