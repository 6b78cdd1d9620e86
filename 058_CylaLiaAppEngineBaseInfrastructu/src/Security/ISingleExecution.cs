/*
 * Exposes one object, named as an execution lock, through a read-only property.
 */
namespace CylaLia.AppEngine.Base.Infrastructure.Security
{
  internal interface ISingleExecution
  {
    object _Executionlock { get; }
  }
}
