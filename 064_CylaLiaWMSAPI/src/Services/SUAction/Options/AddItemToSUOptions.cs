/*
 * Shared process options plus a storage unit code and an IRG code generator; AddItemToSUAction
 * reads only Code.
 */
using CylaLia.WMS.API.DBTools;
using CylaLia.WMS.API.Tools;

namespace CylaLia.WMS.API.Services.SUAction.Options
{
    public class AddItemToSUOptions:ProcessOptions
    {
        public ICodeGenerator IRGCodeGenerator { get; set; }

        public string Code { get; set; }

    }
}
