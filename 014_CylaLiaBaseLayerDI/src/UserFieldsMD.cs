/*
 * Definition of a user field. GetByKey loads it by table name and field id, and Add, Update and
 * Remove write it and return an int. It also carries size, type, subtype, default, mandatory flag,
 * links and ValidValues.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UserFieldsMD : IDisposable, IBaseSap
    {
        int Add();
        /// <summary>
        /// ref parameter, so the callee may change the caller's FileName variable.
        /// </summary>
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        DataBrowser Browser { get; }
        int Size { get; set; }
        string Description { get; set; }
        string DefaultValue { get; set; }
        BoYesNoEnum Mandatory { get; set; }
        int EditSize { get; set; }
        bool GetByKey(string TableName, int FieldID);
        string GetAsXML();
        BoFldSubTypes SubType { get; set; }
        string LinkedTable { get; set; }
        UDFLinkedSystemObjectTypesEnum LinkedSystemObject { get; set; }
        string LinkedUDO { get; set; }
        string Name { get; set; }
        BoFieldTypes Type { get; set; }
        void SaveToFile(string FileName);
        string TableName { get; set; }
        /// <summary>
        /// FieldID is get-only, so it cannot be assigned here, though GetByKey takes it as input.
        /// </summary>
        int FieldID { get; }
        ValidValuesMD ValidValues { get; }
    }
}
