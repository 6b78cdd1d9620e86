/*
 * Declares a public record contract and an internal form-binding contract. IUDOBean reads and
 * writes fields through a string-keyed dynamic indexer, loads a record with GetByKey and persists
 * it with Add, Update and Delete, each returning an int; ErrorDescription is a separate read-only
 * string. UIUDOBean moves data between a bean and an SAP Business One UI form and holds the before
 * and after hooks for add, update and delete.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;

namespace CylaLia.ProcessForce.API.Core
{
    public interface IUDOBean : IDisposable
    {
        dynamic this[string propName] { get; set; }
        [AppEnginePropertyIgnore]
        string ErrorDescription { get; }
        void Clean();
        int Add();
        int GetByKey(string key);
        int GetByKey(string key, int instanceNumber);
        int Update();
        int Delete();
        dynamic GetLastObjectCode();
        string UdoTableName { get; }
        string UdoLogTableName { get; }

        [AppEnginePropertyIgnore]
        string UdoName { get; }

        bool CanDelete();
        [AppEnginePropertyIgnore]
        IUDFItems UDFItems { get; }
        /// <summary>
        /// The default of true is compiled into each calling site, so changing it only affects
        /// callers that are rebuilt.
        /// </summary>
        string GetAsXML(bool onlyFilledRows = true);
        [AppEnginePropertyIgnore]
        string Token { get; }
        bool RefreshHeaderData();
        int labelEmplID { get; set; }
        string labelPrinter { get; set; }
        string labelRequester { get; set; }
    }
    internal interface UIUDOBean
    {
        void LoadToFormAfterLoad(SAPbouiCOM.Form frm);
        void LoadFromForm(SAPbouiCOM.Form frm);
        void LoadFromForm(SAPbouiCOM.Form frm, bool ForceGetAllFields);
        void LoadFromForm(SAPbouiCOM.Form frm, params string[] itemsToLoad);
        void LoadToForm(SAPbouiCOM.Form frm);
        void LoadToForm(SAPbouiCOM.Form frm, string[] itemsToLoad);
        void LoadToForm(SAPbouiCOM.Form frm, string[] itemsToLoad, bool LoadOnlyUpdatedRows);

        bool LoadToFormBeforeAdd(SAPbouiCOM.Form frm);
        void AfterAdd(bool sucess);
        void AfterUpdate(bool sucess);
        void AfterDelete(bool success);
        bool LoadToFormBeforeUpdate(SAPbouiCOM.Form frm);
        void LoadToFormWithDuplicate(SAPbouiCOM.Form frm);
        int UpdateFormDI(object Key);
        int AddFormDI(object Key);
        int RefreshDataInterface();
    }
}
