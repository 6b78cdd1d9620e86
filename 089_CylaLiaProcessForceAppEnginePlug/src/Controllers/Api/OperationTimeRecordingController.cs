/*
 * Binds the OperationTimeRecording model and its interface to the generic ProcessForceController
 * base with an int key. It supplies the DocEntry key field and UDO version v1 and adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class OperationTimeRecordingController : ProcessForceController<OperationTimeRecording, IOperationTimeRecording, int>
    {
        protected override string TableName => "@CT_PF_OOTR";
        protected override string KeyName => "DocEntry";
        protected override string ObjectType => "OperationTimeRecording";
        protected override eUDOVersion UDOVersion => eUDOVersion.v1;

    }
}
