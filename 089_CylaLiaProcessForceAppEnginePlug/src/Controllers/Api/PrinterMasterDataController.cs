/*
 * Binds the PrinterMasterData model and IPrinterMasterData interface to the generic
 * ProcessForceController base with a string key. It supplies the Code key field and UDO version v2
 * and adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PrinterMasterData;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PrinterMasterData;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
public class PrinterMasterDataController : ProcessForceController<PrinterMasterData, IPrinterMasterData, string>
    {
        protected override string TableName => "@CT_PF_OPMD";
        protected override string KeyName => "Code";
        protected override string ObjectType => "PrinterMasterData";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}
