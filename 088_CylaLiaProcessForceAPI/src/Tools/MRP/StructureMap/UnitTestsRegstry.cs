/*
 * Empty registry. Adding it to a container contributes no bindings.
 */
using StructureMap;

namespace CylaLia.ProcessForce.API.Tools.MRP.StructureMap
{
    public class UnitTestsRegstry : Registry
    {
        public UnitTestsRegstry()
        {

        }

    }
}
