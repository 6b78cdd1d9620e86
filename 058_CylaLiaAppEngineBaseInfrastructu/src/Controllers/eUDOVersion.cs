using CylaLia.AppEngine.Base.Infrastructure.Annotation;
using System.Web.Http;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers
{
    /// <summary>
    /// Version choice for the controller.
    /// </summary>
    public enum eUDOVersion
    {
        UDO_10,
        UDO_20
    }
}
