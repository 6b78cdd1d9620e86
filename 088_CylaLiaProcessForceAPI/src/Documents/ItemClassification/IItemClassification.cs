using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemClassification
{
    /// <summary>
    /// Three yes/no flags; implementations notify only on an actual change.
    /// </summary>
    public partial interface IItemClassification : IUDOBean
    {
    }
}
