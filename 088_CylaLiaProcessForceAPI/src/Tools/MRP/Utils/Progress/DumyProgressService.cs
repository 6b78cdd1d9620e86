/*
 * Implements the progress service as a no-op: every method ignores its arguments and every
 * property reports zero, an empty string or no error.
 */
using CylaLia.ProcessForce.API.Services;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools.MRP.Utils.Progress
{
    [Log]
    internal class DumyProgressService : IProgressService
    {
        public double Progress => 0;
        public string Name => string.Empty;
        public string Code => string.Empty;
        public double MaxValue => 0;
        public double MinValue => 0;
        public bool HasError => false;
        public string ErrorMsg => string.Empty;

        /// <summary>
        /// Nothing is stored, so later reads return the same fixed defaults whatever values are
        /// passed here.
        /// </summary>
        public void Initialize(string Token, string name, string code, double maxValue, double minValue = 0)
        {
        }

        public void SetFailure(string ErrorMsg)
        {
        }

        public void SetProgress(double value)
        {
        }
    }
}
