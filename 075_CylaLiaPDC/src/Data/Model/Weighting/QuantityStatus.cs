namespace CylaLia.PDC.Data.Model.Weighting
{
    /// <summary>
    /// Result of comparing a weighed quantity with its tolerance.
    /// </summary>
    public enum QuantityStatus
    {
          Over,               // Przekroczony
        Normal,             // Prawid³owy
        InTolerance,        // W tolerancji
        RangeApproaching,   // Zbli¿a siê w przedialwace tolerancji
    }
}
