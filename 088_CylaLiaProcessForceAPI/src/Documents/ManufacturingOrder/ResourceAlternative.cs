/*
 * A plain data holder for one alternative resource on a manufacturing order: its identifier, type,
 * machine reference, default and infinite flags, queue, setup, stock and run times each paired
 * with a rate type, cycle settings, resource count and five TimeSpan totals. It has no logic or
 * validation, and its four constructors differ only in how many properties they fill.
 */
using System;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    public class ResourceAlternative
    {
        public string Resource { get; set; }

        public ResourceType ResourceType { get; set; }

        public string ReferenceForMachine { get; set; }

        public bool Default { get; set; }

        public double QueueTime { get; set; }

        public RateType QueueRate { get; set; }

        public double SetupTime { get; set; }

        public RateType SetupRate { get; set; }

        public double StockTime { get; set; }

        public RateType StockRate { get; set; }

        public double RunTime { get; set; }

        public RateType RunRate { get; set; }

        public YesNoType HasCycles { get; set; }

        public double CycleCap { get; set; }

        public int NrOfResources { get; set; }

        public TimeSpan QueueTotal { get; set; }

        public TimeSpan StockTotal { get; set; }

        public TimeSpan SetupTotal { get; set; }

        public TimeSpan RunTotal { get; set; }

        public TimeSpan SetupAndRunTotal { get; set; }

        public bool Infinite { get; set; }

        /// <summary>
        /// Leaves every property at its type default: strings null, bools false, numbers 0, enums
        /// their zero value and TimeSpans TimeSpan.Zero. This suits object initializers.
        /// </summary>
        public ResourceAlternative()
        {
        }

        public ResourceAlternative(string Resource)
        {
            // Parameters share the property names, so the this. prefix is required; without it
            // each parameter would be assigned to itself and the property would stay unset.
            this.Resource = Resource;
        }

        /// <summary>
        /// Sets identity and flags only, so the times, rates, cycle values and totals stay at their
        /// defaults.
        /// </summary>
        public ResourceAlternative(string Resource, ResourceType ResourceType, bool Default, bool Infinite, string ReferenceForMachine)
        {
            this.Resource = Resource;
            this.ResourceType = ResourceType;
            this.Default = Default;
            this.Infinite = Infinite;
            this.ReferenceForMachine = ReferenceForMachine;
        }

        /// <summary>
        /// The five totals are optional and default to TimeSpan.Zero, and nothing here derives them
        /// from the times or rates. For example, RunTime 2 with NrOfResources 3 still leaves
        /// RunTotal zero unless a value is passed.
        /// </summary>
        public ResourceAlternative(string Resource, ResourceType ResourceType, bool Default, bool Infinite, string ReferenceForMachine, double QueueTime, RateType QueueRate, double SetupTime, RateType SetupRate, double StockTime, RateType StockRate, double RunTime, RateType RunRate, YesNoType HasCycles, double CycleCap, int NrOfResources, TimeSpan QueueTotal = default(TimeSpan), TimeSpan StockTotal = default(TimeSpan), TimeSpan SetupTotal = default(TimeSpan), TimeSpan RunTotal = default(TimeSpan), TimeSpan SetupAndRunTotal = default(TimeSpan))
        {
            this.Resource = Resource;
            this.ResourceType = ResourceType;
            this.Default = Default;
            this.Infinite = Infinite;
            this.ReferenceForMachine = ReferenceForMachine;
            this.QueueTotal = QueueTotal;
            this.StockTotal = StockTotal;
            this.SetupTotal = SetupTotal;
            this.RunTotal = RunTotal;
            this.SetupAndRunTotal = SetupAndRunTotal;
            this.QueueTime = QueueTime;
            this.QueueRate = QueueRate;
            this.SetupTime = SetupTime;
            this.SetupRate = SetupRate;
            this.StockTime = StockTime;
            this.StockRate = StockRate;
            this.RunTime = RunTime;
            this.RunRate = RunRate;
            this.HasCycles = HasCycles;
            this.CycleCap = CycleCap;
            this.NrOfResources = NrOfResources;
        }
    }
}
