/*
 * Binds the QualityControlTestPool model and its interface to the generic ProcessForceController
 * base with an int key. It supplies the DocEntry key field and UDO version v2 and adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTestPool;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTestPool;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class QualityControlTestPoolController : ProcessForceController<QualityControlTestPool, IQualityControlTestPool, int>
    {
        protected override string TableName => "@CT_PF_OQCP";
        protected override string KeyName => "DocEntry";
        protected override string ObjectType => "QualityControlTestPool";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;

    }
}
