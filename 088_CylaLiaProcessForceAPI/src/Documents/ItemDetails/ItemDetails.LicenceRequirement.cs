using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    [RequireLicence(RequiredLicenceType.Professional)]
    internal partial class ItemDetails : UDOBean, IItemDetails
    {

    }
}
