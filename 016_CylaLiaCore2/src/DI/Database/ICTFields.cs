/*
 * Gives a recordset's field count and finds fields by column name or position.
 */
namespace CylaLia.Core2.DI.Database
{
    public interface ICTFields
    {
        int Count { get; }
        ICTField Item(string Column);
        ICTField Item(int ColPos);
    }
}
