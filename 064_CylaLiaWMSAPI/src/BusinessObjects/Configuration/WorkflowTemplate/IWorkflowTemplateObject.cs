/*
 * Stored workflow template entry holding a key and value under a template name, with Code and
 * Name.
 */
namespace CylaLia.WMS.API.BusinessObjects.Configuration.WorkflowTemplate
{
    using CylaLia.Core2.Beans;

    public interface IWorkflowTemplateObject : IUDOBean
    {
        #region UDO properties
        string Code { get; set; }
        string Name { get; set; }
        string U_TemplateName { get; set; }
        string U_Key { get; set; }
        string U_Value { get; set; }
        #endregion
    }
}
