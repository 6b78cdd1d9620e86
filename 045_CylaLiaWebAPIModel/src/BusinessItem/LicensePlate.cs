/*
 * Subclass of BusinessItem that adds no members; its three constructors forward to the base's
 * empty, BusinessObject and BusinessItem constructors.
 */
using CylaLia.WebAPI.Model.BO;
using CylaLia.WebAPI.Model.BusinessItem.Base;

namespace CylaLia.WebAPI.Model.BusinessItem
{
    public class LicensePlate : BusinessItem
    {
        public LicensePlate()
        {
        }

        public LicensePlate(BusinessObject bo) : base(bo)
        {
        }

        public LicensePlate(CylaLia.WebAPI.Model.BusinessItem.BusinessItem bi)
            : base(bi)
        {
        }
    }
}
