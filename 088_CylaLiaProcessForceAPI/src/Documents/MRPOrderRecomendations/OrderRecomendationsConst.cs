/*
 * Holds one string constant, "Links", shared by code within this assembly.
 */
namespace CylaLia.ProcessForce.API.Documents.MRPOrderRecomendations
{
    internal class OrderRecomendationsConst
    {
        #region Constants 
        public const string Links = "Links";
        #endregion Constants 

    }
}
