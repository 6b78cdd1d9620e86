namespace CylaLia.Base.SU
{
    /// <summary>The "SUAction" header value of a storage unit in a document (3: its contents are taken with their
    /// selected quantities, as SUTools reads it).</summary>
    public enum SUAction
    {
        ConvertToUnitContent = 3,
    }
}
