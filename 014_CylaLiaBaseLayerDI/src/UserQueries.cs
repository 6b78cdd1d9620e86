using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface UserQueries : IDisposable, IBaseSap
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int InternalKey { get; }
        int QueryCategory { get; set; }
        string QueryDescription { get; set; }
        string Query { get; set; }
        string ProcedureAlias { get; set; }
        string ProcedureName { get; set; }
        UserQueryTypeEnum QueryType { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        /// <summary>
        /// Lookup takes both the internal key and the query category. InternalKey is read-only,
        /// while QueryCategory can be set.
        /// </summary>
        bool GetByKey(int lInternalKey, int lQcategory);
        int Add();
        int Update();
        int Remove();
    }
}
