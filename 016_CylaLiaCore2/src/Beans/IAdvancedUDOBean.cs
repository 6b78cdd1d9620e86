namespace CylaLia.Core2.Beans
{
    /// <summary>
    /// <para>This interface defines the properties and methods of all and advanced UDO bean that contains some UDO lines beans.</para>
    /// </summary>
    public interface IAdvancedUDOBean
    {
        /// <summary>
        /// Marks whether field changes come from the UDO itself, so change handling can treat them
        /// apart from user edits.
        /// </summary>
        void SetChangingFromUdo(bool value);
    }
}
