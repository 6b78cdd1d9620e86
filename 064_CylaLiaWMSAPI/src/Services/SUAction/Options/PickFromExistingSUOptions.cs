/*
 * Options for PickFromExistingSUAction: IRGCodeGenerator names a new IRG when none exists, and
 * Code appears only in its error text.
 */
using CylaLia.WMS.API.DBTools;
using CylaLia.WMS.API.Tools;

namespace CylaLia.WMS.API.Services.SUAction.Options
{
    public class PickFromExistingSUOptions:ProcessOptions
    {
        public ICodeGenerator IRGCodeGenerator { get; set; }
        public string Code { get; set; }
    }
}
