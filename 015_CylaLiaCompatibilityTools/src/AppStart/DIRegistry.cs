/*
 * Declares an empty StructureMap registry, so it adds no container registrations.
 */
using CylaLia.Compatibility.Tools.Resources;
using StructureMap;

namespace CylaLia.Compatibility.Tools.AppStart
{
    public class DIRegistry : Registry
    {
        
    }
}
