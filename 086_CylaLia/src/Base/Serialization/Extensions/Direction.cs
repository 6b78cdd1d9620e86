namespace CylaLia.Base.Serialization.Extensions
{
    /// <summary>U_Direction of the serialization transactions, as 038's table declares it: 0 In, 1 Out.</summary>
    public enum Direction
    {
        IN = 0,
        OUT = 1,
    }
}
