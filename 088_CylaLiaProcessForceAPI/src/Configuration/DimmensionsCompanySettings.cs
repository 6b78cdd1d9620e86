/*
 * Loads dimension settings from a token and hands callers a clone rather than the stored instance.
 */
using CylaLia.ProcessForce.API.Documents.DistributionRules;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Configuration
{
    [Log(AttributePriority = 50)]
    internal class DimmensionsCompanySettings : CompanyBasedSettings
    {
        private Dimensions _Dimensions;

        internal Dimensions Dimensions { get => _Dimensions.Clone(); }

        protected override bool GetSettings(string Token)
        {
            _Dimensions = new Dimensions(Token);

            // Success is always reported; a failure in the Dimensions constructor arrives as an
            // exception instead.
            return true;
        }
    }
}
