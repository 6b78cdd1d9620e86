/*
 * A container for settings: plain string pairs, workflow settings keyed by string into lists of
 * pairs, and packaging instruction and rule lists. The constructor gives every collection an empty
 * instance, so readers can enumerate them without null checks until a setter replaces one.
 */
using CustomCofiguration.PackagingSettings.Model;
using System.Collections.Generic;

namespace CylaLia.WMS.Database.Services
{
    public class CustomConfigSettings
    {
        public Dictionary<string, string> Settings { get; set; }
        public Dictionary<string, List<KeyValuePair<string, string>>> WorkflowSettings { get; set; }
        public List<PackagingInstructionModel> PackagingInstructionsSettings { get; set; }
        public List<PackagingRulesModel> PackagingRulesSettings { get; set; }

        public CustomConfigSettings()
        {
            this.Settings = new Dictionary<string, string>();
            this.WorkflowSettings = new Dictionary<string, List<KeyValuePair<string, string>>>();
            this.PackagingInstructionsSettings = new List<PackagingInstructionModel>();
            this.PackagingRulesSettings = new List<PackagingRulesModel>();
        }

    }
}
