namespace CylaLia.LabelPrinting.Core.Database.Models
{
    /// <summary>
    /// The run parameters of a request as the checkers read them (the same table as RunParametersTR).
    /// </summary>
    public class ParametersViewTR : RunParametersTR
    {
    }
}
