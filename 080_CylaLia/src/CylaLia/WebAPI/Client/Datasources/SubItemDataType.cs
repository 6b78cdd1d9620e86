/*
 * Declares an enum with three values: Item, Batches and Serials.
 */
namespace CylaLia.WebAPI.Client.Datasources
{
    public enum SubItemDataType { Item, Batches, Serials };
}
