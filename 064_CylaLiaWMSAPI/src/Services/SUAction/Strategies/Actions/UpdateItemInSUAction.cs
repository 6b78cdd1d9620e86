using CylaLia.WMS.API.Services.PickAndPack;
using CylaLia.WMS.API.Services.SUAction.Options;

namespace CylaLia.WMS.API.Services.SUAction.Strategies.Actions
{
    /// <summary>
    /// This class adds nothing to its base.
    /// </summary>
    public class UpdateItemInSUAction : ProcessBaseAction<StorageUnitAction>
    {
        public UpdateItemInSUAction()
        {

        }
    }

}
