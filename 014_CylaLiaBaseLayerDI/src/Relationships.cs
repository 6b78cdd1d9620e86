/*
 * A relationship record with a settable description and a read-only int code, handled by Add,
 * Update, Remove and GetByKey. GetByKey takes an int, the type of RelationshipCode, and returns
 * bool.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface Relationships : IDisposable, IBaseSap
    {
        #region Properties
        string RelationshipDescription { get; set; }
        int RelationshipCode { get; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        #endregion

        #region Methods
        int Add();
        int Update();
        int Remove();

        bool GetByKey(int lID);
        void SaveXML(ref string FileName);
        string GetAsXML();

        void SaveToFile(string FileName);
        #endregion

    }
    #endregion

}
