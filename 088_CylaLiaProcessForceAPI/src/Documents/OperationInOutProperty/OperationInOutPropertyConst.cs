/*
 * Holds one string constant, Words, visible only within this assembly.
 */
namespace CylaLia.ProcessForce.API.Documents.OperationInOutProperty
{
    class OperationInOutPropertyConst
    {
        public const string Words = "iprWrdMtx";
        public OperationInOutPropertyConst()
        {
        }
    }
}
