/*
 * Lists two validation modes, individual (0) and accumulated (1); an unset field is emaIndividual.
 */
namespace CylaLia.BaseLayer.DI {
    public enum ExemptionMaxAmountValidationTypeEnum 
    {
        emaIndividual = 0,
        emaAccumulated = 1
    }
}
