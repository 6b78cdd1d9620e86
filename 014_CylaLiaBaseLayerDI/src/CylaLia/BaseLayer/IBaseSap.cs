/*
 * Holds shared contracts: an int-position indexer, the settable Token that data interfaces carry,
 * and an int-string mapping pair.
 */
namespace CylaLia.BaseLayer
{
    public interface IArrayMapper<T>
    {
        T this[int position] { get; set; }
    }

    public interface IBaseSap
    {
        string Token { get; set; }
    }

    public interface IEnumType
    {
        string getString(int val);
        int getValue(string val);
    }
}
