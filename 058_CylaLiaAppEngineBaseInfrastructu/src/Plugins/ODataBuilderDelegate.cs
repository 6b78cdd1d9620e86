/*
 * Callback that is handed an OData convention model builder and returns nothing.
 */
namespace CylaLia.AppEngine.Base.Infrastructure.Plugins
{
  public delegate void ODataBuilderDelegate(Microsoft.AspNet.OData.Builder.ODataConventionModelBuilder builder);
}
