using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Database.Query;
using CylaLia.Core.DI.Database.Query.Util;

namespace CylaLia.Base.SU
{
    public partial class SUTools
    {
    }
}
