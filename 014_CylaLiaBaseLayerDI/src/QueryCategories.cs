/*
 * A query category record handled object by object with Add, Update and GetByKey.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface QueryCategories : IDisposable, IBaseSap
    {
        #region Properties
        int Code { get; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        string Name { get; set; }
        string Permissions { get; set; }
        #endregion

        #region Methods
        int Add();
        int Update();
        
        /// <summary>
        /// GetByKey takes an int, the same type as the read-only Code, and returns bool. Because
        /// Code cannot be set, loading by key goes through this method.
        /// </summary>
        bool GetByKey(int lID);
        void SaveXML(ref string FileName);
        string GetAsXML();

        void SaveToFile(string FileName);
        #endregion

    }
    #endregion

}
