/*
 * Plain data for one resource's calendar: a list of holiday dates, a flag to ignore weekends, and
 * two integer weekend bounds.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
    public class CompanyCallendarSerializedModel
    {
        public List<DateTime> holidays { get; set; }
        public string ResourceCode { get; set; }
        public string ResourceName { get; set; }
        public bool IgnoreWeekend { get; set; }
        public int WeekendStart { get; set; }
        public int WeekendEnd { get; set; }
    }
}
