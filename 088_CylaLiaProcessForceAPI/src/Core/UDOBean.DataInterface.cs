/*
 * Loads, refreshes and releases the SAP Business One data behind a user-defined object through the
 * DI API GeneralService for the object code in UDOCode. UpdateFormDI and AddFormDI look up one
 * record by key, store it in SAPdata and then hand off to Update or Add. RefreshDataInterface
 * instead gives SAPdata an empty data object. Each method releases the COM objects it obtains in a
 * finally block, and Dispose releases the ones kept in fields. UpdateChildLineId runs a database
 * procedure for the current DocEntry.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core.InternalShema;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean
    {
        protected UDOBean()
        {
        }

        /// <summary>
        /// Document-type objects are keyed by DocEntry and all others by Code, so Key must match
        /// that type. SAPdata is replaced before Update runs, and that replacement is not released
        /// here.
        /// </summary>
        public int UpdateFormDI(object Key)
        {
            SAPbobsCOM.CompanyService oCmpSrv = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetCompanyService();
            GeneralService oGeneralService = oCmpSrv.GetGeneralService(UDOCode);
            GeneralDataParams generalDataParams = oGeneralService.GetDataInterface(SAPbobsCOM.GeneralServiceDataInterfaces.gsGeneralDataParams) as GeneralDataParams;
            try
            {
                if (DocumentType == UDOTypes.Document)
                    generalDataParams.SetProperty("DocEntry", Key);
                else
                    generalDataParams.SetProperty("Code", Key);

                int ret;
                // GetByParams fails if no record has this key, and the finally block still
                // releases the services.
                SAPdata = oGeneralService.GetByParams(generalDataParams);
                ret = Update();
                return ret;
            }
            finally
            {
                Memory.ReleaseComObject(generalDataParams);
                Memory.ReleaseComObject(oGeneralService);
                Memory.ReleaseComObject(oCmpSrv);
            }
        }
        /// <summary>
        /// Uses the same keyed lookup as UpdateFormDI, then calls Add. Unlike UpdateFormDI, it also
        /// releases the loaded SAPdata once Add returns or throws.
        /// </summary>
        public int AddFormDI(object Key)
        {
            SAPbobsCOM.CompanyService oCmpSrv = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetCompanyService();
            GeneralService oGeneralService = oCmpSrv.GetGeneralService(UDOCode);
            GeneralDataParams generalDataParams = oGeneralService.GetDataInterface(SAPbobsCOM.GeneralServiceDataInterfaces.gsGeneralDataParams) as GeneralDataParams;
            try
            {
                if (DocumentType == UDOTypes.Document)
                    generalDataParams.SetProperty("DocEntry", Key);
                else
                    generalDataParams.SetProperty("Code", Key);
                int ret;
                SAPdata = oGeneralService.GetByParams(generalDataParams);
                ret = Add();
                return ret;
            }
            finally
            {
                Memory.ReleaseComObject(generalDataParams);
                Memory.ReleaseComObject(oGeneralService);
                Memory.ReleaseComObject(oCmpSrv);
                Memory.ReleaseComObject(SAPdata);
            }
        }
        /// <summary>
        /// Replaces SAPdata with a new empty data object from the service, without reading any
        /// record, and always returns 0.
        /// </summary>
        public int RefreshDataInterface()
        {
            var oCmpSrv = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetCompanyService();

            GeneralService oGeneralService = oCmpSrv.GetGeneralService(UDOCode);
            GeneralDataParams generalDataParams = oGeneralService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams) as GeneralDataParams;
            try
            {
                SAPdata = (GeneralData)oGeneralService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);
                return 0;
            }
            finally
            {
                Memory.ReleaseComObject(generalDataParams);
                Memory.ReleaseComObject(oGeneralService);
                Memory.ReleaseComObject(oCmpSrv);
            }
        }

        /// <summary>
        /// Releases the COM objects held in the three fields. The two service objects are already
        /// released inside each method.
        /// </summary>
        public void Dispose()
        {
            Memory.ReleaseComObject(SAPdata);
            Memory.ReleaseComObject(SAPParams);
            Memory.ReleaseComObject(addeddataParams);
        }

        /// <summary>
        /// Clones each child collection in Childs in turn. The Log attribute adds PostSharp
        /// diagnostics logging around the call.
        /// </summary>
        [Log]
        public virtual void Clone()
        {
            foreach (KeyValuePair<string, ChildBeans> oKVP in Childs)
            {
                oKVP.Value.Clone();
            }
        }
        /// <summary>
        /// Runs only when getDocEntry() is above zero. Any exception is caught and discarded, so
        /// callers see no failure.
        /// </summary>
        void UpdateChildLineId()
        {
            try
            {
                if (this.getDocEntry() > 0)
                {
                    string sql;
                    // Single quotes are doubled for the SQL literal, and a null code becomes
                    // empty. For example, code O'X with DocEntry 15 gives EXEC
                    // CT_PF_UpdateUDOChildLineId 'O''X',15 on SQL Server.
                    string udoCode = (UDOCode ?? string.Empty).Replace("'", "''");
                    if (CylaLia.Core.Connection.ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.SQL)
                        sql = string.Format("EXEC CT_PF_UpdateUDOChildLineId '{0}',{1}", udoCode, this.getDocEntry());
                    else
                        sql = string.Format("CALL \"CT_PF_UpdateUDOChildLineId\" ('{0}', {1});", udoCode, this.getDocEntry());

                    QueryManager q = new QueryManager();
                    q.CommandText = sql;
                    // No result is read, and the returned object is disposed at once.
                    using (q.Execute(Token))
                    {
                    }
                }
            }
            catch { }
        }
    }
}
