/*
 * Binds the OperationTimeRecordingAdjustment model and its interface to the generic
 * ProcessForceController base with an int key. It supplies the DocEntry key field and UDO version
 * v1 and adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecordingAdjustment;
using System.Web.Http;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class OperationTimeRecordingAdjustmentController : ProcessForceController<OperationTimeRecordingAdjustment, IOperationTimeRecordingAdjustment, int>
    {
        protected override string TableName => "@CT_PF_OATR";
        protected override string KeyName => "DocEntry";
        protected override string ObjectType => "OperationTimeRecordingAdjustment";
        protected override eUDOVersion UDOVersion => eUDOVersion.v1;
    }
}
