/*
 * Holds one string constant, Properties, readable without creating an instance.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate
{
    internal class TestProtocolTemplateConst
    {
        /// <summary>
        /// Being const, this value is inlined wherever referenced, so changes need recompiling.
        /// </summary>
        public const string Properties = "tptPrpMtx";

        public TestProtocolTemplateConst()
        {
        }
    }
}
