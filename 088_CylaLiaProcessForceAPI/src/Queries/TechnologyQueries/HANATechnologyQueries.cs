/*
 * Exposes the inherited BaseTechnologyQueries members as ITechnologyQueries, adding only PostSharp
 * logging.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    [Log]
    public class HANATechnologyQueries : BaseTechnologyQueries, ITechnologyQueries
    {

    }
}
