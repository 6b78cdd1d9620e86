/*
 * Definition of a user key on a table. GetByKey takes a table name and key index, Add and Remove
 * return an int, Elements lists the key's columns and Unique flags it. It has no Update member.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UserKeysMD : IDisposable, IBaseSap
    {
        int Add();
        void SaveXML(ref string FileName);
        int Remove();
        DataBrowser Browser { get; }
        UserKeysMD_Elements Elements { get; }
        BoYesNoEnum Unique { get; set; }
        string TableName { get; set; }
        bool GetByKey(string TableName, int KeyIndex);
        string GetAsXML();
        int KeyIndex { get; }
        void SaveToFile(string FileName);
        string KeyName { get; set; }
    }
}
