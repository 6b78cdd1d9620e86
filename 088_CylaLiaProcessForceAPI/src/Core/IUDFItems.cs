/*
 * A collection of user-defined fields, looked up by name, with a count.
 */
namespace CylaLia.ProcessForce.API.Core
{
    public interface IUDFItems
    {
        int Count { get; }
        bool Contains(string name);
        IUDFItem Item(string name);
        string[] getUDFNames();
    }
}
