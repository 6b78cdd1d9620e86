/*
 * Holds seven cost figures as doubles, all set together by the constructor in parameter order;
 * every property stays publicly settable afterwards.
 */
namespace CylaLia.ProcessForce.API.Documents.Costing
{
    class LastRolledCost
    {
        /// <summary>
        /// Parameters map by position, so swapping two doubles at a call site compiles and stores
        /// figures in the wrong properties.
        /// </summary>
        public LastRolledCost(double itemCost, double llMat, double caMat, double tcRsc, double tcFoh, double tcVoh, double tcTtl)
        {
            ItemCost = itemCost;
            LLMaterial = llMat;
            CAMaterial = caMat;
            TCResources = tcRsc;
            TCFixOH = tcFoh;
            TCVarOH = tcVoh;
            TCTotal = tcTtl;
        }
        public double ItemCost { get; set; }
        public double LLMaterial { get; set; }
        public double CAMaterial { get; set; }
        public double TCResources { get; set; }
        public double TCFixOH { get; set; }
        public double TCVarOH { get; set; }
        public double TCTotal { get; set; }
    }
}
