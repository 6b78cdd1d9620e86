/*
 * Builds a test runner for a bean type by wrapping an executor created for the given object code.
 */
namespace CylaLia.Core2.Beans.Tests
{
    using System.Diagnostics.CodeAnalysis;

    using CylaLia.Core2.Beans.Provider;

    public static class UdoTestGenerator
    {
        /// <summary>
        /// ObjectCode is passed to the executor unchanged.
        /// </summary>
        public static UdoTestGeneratorRunner<T> PrepareTestsFor<T>(string ObjectCode) where T : IUDOBean
        {
            return new UdoTestGeneratorRunner<T>(new UdoTestExecutor<T>(ObjectCode));
        }
    }
}
