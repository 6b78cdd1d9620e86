using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Services;
using StructureMap;

namespace CylaLia.AppEngine.BulkChangePlugin.Services
{
    /// <summary>
    /// The bills-of-materials service the plug-in's registry names; nothing of the plug-in asks it for a member.
    /// </summary>
    public interface IBOMService
    {
    }

    public class BOMService : BaseSecureService, IBOMService
    {
        public BOMService(Session session, IContainer container) : base(session, container)
        {
        }
    }
}
