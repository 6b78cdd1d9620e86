/*
 * Holds one string constant for orderless production document code.
 */
namespace CylaLia.ProcessForce.API.Documents.OrderlessProductionDocument
{
    class OrderlessProductionDocumentConst
    {
        #region ObjectConst

        /// <summary>
        /// The value matches the constant's own name.
        /// </summary>
        public const string Lines = "Lines";

        #endregion
    }
}
