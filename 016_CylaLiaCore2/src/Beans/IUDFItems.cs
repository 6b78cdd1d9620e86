/*
 * Looks up user-defined fields by name, and gives their count and the list of their names.
 */
using CylaLia.Core2.Beans.DataLayer.UDOXmlStructure;

namespace CylaLia.Core2.Beans
{
    public interface IUDFItems
    {
        int Count { get; }
        bool Contains(string name);
        IUDFItem Item(string name);
        string[] getUDFNames();
    }
}
