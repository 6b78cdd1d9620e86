/*
 * Declares nothing of its own, so all queries come unchanged from MRPBaseQueries.
 */
using System.Diagnostics.CodeAnalysis;
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.ProcessForce.API.Queries.MRP
{
  [ExcludeFromCodeCoverage]
  public class MRPSqlServerQuerties : MRPBaseQueries, IMRPQueries
  {

  }
}
