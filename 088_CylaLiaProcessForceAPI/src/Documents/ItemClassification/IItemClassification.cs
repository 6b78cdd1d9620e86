using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemClassification
{
    /// <summary>
    /// Three yes/no flags; implementations notify only on an actual change.
    /// </summary>
    public interface IItemClassification : IUDOBean
    {
        YesNoType U_MSDS { get; set; }
        YesNoType U_PurOrders { get; set; }
        YesNoType U_Returns { get; set; }
    }
}
