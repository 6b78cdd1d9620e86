/*
 * Defines one string constant, Words, alongside an empty constructor; the class holds no other
 * members.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProperty
{
    class TestPropertyConst
    {
        public const string Words = "tstWrdMtx";

        public TestPropertyConst()
        {
        }
    }
}
