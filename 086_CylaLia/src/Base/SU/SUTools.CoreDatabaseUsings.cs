using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;

namespace CylaLia.Base.SU
{
    public partial class SUTools
    {
    }
}
