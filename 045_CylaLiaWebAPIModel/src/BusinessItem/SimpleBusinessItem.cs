/*
 * Concrete subclass of BusinessItemBase that declares no members of its own.
 */
using CylaLia.WebAPI.Model.BusinessItem.Base;

namespace CylaLia.WebAPI.Model.BusinessItem
{
    public class SimpleBusinessItem : BusinessItemBase
    {
    }
}
