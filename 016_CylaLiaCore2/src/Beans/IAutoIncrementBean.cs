namespace CylaLia.Core2.Beans
{
    /// <summary>
    /// <para>A UDO bean of a table without a document number: AutoIncrementBean gives each new row the next Code itself.</para>
    /// </summary>
    public interface IAutoIncrementBean : IUDOBean
    {
    }
}
