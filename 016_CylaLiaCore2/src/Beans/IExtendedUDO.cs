namespace CylaLia.Core2.Beans
{
    /// <summary>
    /// <para>Interface for UDO beans which contain defined formulas</para>
    /// </summary>
    public interface IExtendedUDO:IUDOBean
    {
        /// <summary>
        /// Recalculates the fields defined by formulas on this bean.
        /// </summary>
        void RecalcFormulas();
    }
}
