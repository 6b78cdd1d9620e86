/*
 * Specializes the generic ProcessForceController for the plant maintenance task document,
 * providing its table, key, object type and UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Task;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    /// <summary>
    /// Task here is the document type from the PlantMaintenance namespace, imported above.
    /// </summary>
    public class TaskController : ProcessForceController<Task, ITask, string>
    {
        protected override string TableName => "@CT_PF_OTSK";

        protected override string KeyName => "Code";

        protected override string ObjectType => "Task";

        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}
