/*
 * Has the same members as LastRolledCost, but keeps every figure except ItemCost as decimal, which
 * avoids binary floating-point rounding for those six values.
 */
namespace CylaLia.ProcessForce.API.Documents.Costing
{
    class LastRolledCostPrecision
    {
        /// <summary>
        /// Callers holding doubles must convert all but the first argument to decimal; ItemCost
        /// alone is taken and stored as double.
        /// </summary>
        public LastRolledCostPrecision(double itemCost, decimal llMat, decimal caMat, decimal tcRsc, decimal tcFoh, decimal tcVoh, decimal tcTtl)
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
        public decimal LLMaterial { get; set; }
        public decimal CAMaterial { get; set; }
        public decimal TCResources { get; set; }
        public decimal TCFixOH { get; set; }
        public decimal TCVarOH { get; set; }
        public decimal TCTotal { get; set; }
    }
}
