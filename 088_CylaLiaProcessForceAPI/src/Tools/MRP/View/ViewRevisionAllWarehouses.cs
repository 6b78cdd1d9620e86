/*
 * A warehouse view whose construction is entirely the base class's.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.View
{
    public class ViewRevisionAllWarehouses : BaseViewWarehouse
    {
        public ViewRevisionAllWarehouses(BaseViewWarehouseProps props) : base(props)
        {

        }
    }
}
