/*
 * Reports read-only environment facts to the client: the plugin assembly's file version, the
 * company server time as formatted text, and the database server type and name. No action takes
 * input. Each one reads from the assembly, the session token or the session's company.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using System.Reflection;
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Controllers
{
    public class InformationController : AppEngineSecureController
    {
        private static T GetAssemblyAttribute<T>() where T : System.Attribute
        {

            // GetExecutingAssembly is the assembly holding this controller, so the reported
            // version is the plugin's own. Only the first matching attribute is used, and
            // default(T) comes back when none is present.
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), true);
            if (attributes == null || attributes.Length == 0)
                return default(T);
            return (T) attributes[0];
        }

        public InformationController()
        {
        }

        [Route("GetPluginVersion")]
        public IHttpActionResult GetProductInformation()
        {
            var attr = GetAssemblyAttribute<AssemblyFileVersionAttribute>();
            return Ok(attr.Version);
        }

        [Route("GetSystemDateTime")]
        public IHttpActionResult GetSystemDateTime()
        {
            var systemTime = ConnectionHolder.GetCompanyDateTime(Session.Token);
            return Ok(systemTime.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        [Route("GetDBType")]
        public IHttpActionResult GetDBType()
        {
            IProcessForceCompany Company = Session.GetCompany<IProcessForceCompany>();
            return Ok(Company.DbServerType.ToString());
        }
        
        [Route("GetDBName")]
        public IHttpActionResult GetDBName()
        {
            IProcessForceCompany Company = Session.GetCompany<IProcessForceCompany>();
            return Ok(Company.Databasename);
        }
    }
}
