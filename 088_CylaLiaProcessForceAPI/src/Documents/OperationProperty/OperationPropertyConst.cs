/*
 * Holds a single string constant, Words, in an internal class within the operation property
 * document namespace.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Queries.TechnologyQueries;

namespace CylaLia.ProcessForce.API.Documents.OperationProperty
{
    internal class OperationPropertyConst
    {
        public const string Words = "iprWrdMtx";
    }
}
