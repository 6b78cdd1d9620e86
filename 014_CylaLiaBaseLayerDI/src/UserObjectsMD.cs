using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Objects in the B1 system that have no code (so-called “non-DB objects” in B1) are managed as
    /// they are without new development or additional customized code. Non-DB objects in B1 include
    /// documents, master data, reports, relationships among the pages, base fields and UDFs, etc.
    /// The User-Defined Object Interface (UserObjectsMD) is used to manage these objects. As the
    /// main DAO interface, this interface is used to operate all the non-DB objects in B1
    /// (including adding, querying, updating, and deleting). The difference between this interface
    /// and other DAO interfaces is that this interface does not have its corresponding entity
    /// objects. Instead, it provides some newly-added methods and properties to manage non-DB
    /// objects. Different from DAO interfaces, the UserObjectsMD interface should be created
    /// through the GetBusinessObject(UserObjectsMD) method, instead of being injected previously in
    /// the system. This is because each operation upon non-DB objects has specified limitation and
    /// therefore, objects of the required type should be generated on demand.
    /// </summary>
    [SAP]
    public interface UserObjectsMD : IDisposable, IBaseSap
    {
        BoYesNoEnum CanClose { get; set; }
        UserObjectMD_FindColumns FindColumns { get; }
        UserObjectMD_FormColumns FormColumns { get; }
        UserObjectMD_ChildTables ChildTables { get; }
        BoYesNoEnum OverwriteDllfile { get; set; }
        DataBrowser Browser { get; }
        BoYesNoEnum UseUniqueFormType { get; set; }
        BoYesNoEnum CanArchive { get; set; }
        BoYesNoEnum CanCreateDefaultForm { get; set; }
        BoUDOObjType ObjectType { get; set; }
        string ExtensionName { get; set; }
        BoYesNoEnum CanCancel { get; set; }
        BoYesNoEnum CanDelete { get; set; }
        BoYesNoEnum MenuItem { get; set; }
        string MenuCaption { get; set; }
        int FatherMenuID { get; set; }
        int Position { get; set; }
        string MenuUID { get; set; }
        BoYesNoEnum EnableEnhancedForm { get; set; }
        BoYesNoEnum RebuildEnhancedForm { get; set; }
        string FormSRF { get; set; }
        UserObjectMD_EnhancedFormColumns EnhancedFormColumns { get; }
        BoYesNoEnum CanApprove { get; set; }
        string TemplateID { get; set; }
        int Add();
        BoYesNoEnum CanLog { get; set; }
        BoYesNoEnum ManageSeries { get; set; }
        BoYesNoEnum CanFind { get; set; }
        BoYesNoEnum CanYearTransfer { get; set; }
        string Name { get; set; }
        bool GetByKey(string Code);
        int Update();
        int Remove();
        void SaveXML(ref string FileName);
        string GetAsXML();
        string TableName { get; set; }
        string Code { get; set; }
        string LogTableName { get; set; }
    }
}
