/*
 * Writes a user-defined object to the company database through the DI API general service, and
 * reloads one from it. Add and Update each check SupportedMethod and a Before hook, set the
 * database version, load SAPdata from GetAsXML(true), then call the service directly when
 * RegisterTransaction returns true or inside TransactionManager.SingleExecutionWithoutTransaction
 * otherwise, and finish with the matching After hook. A successful Add switches SupportedMethod to
 * Update, so the same bean is updated afterwards rather than added again.
 * ReplaceExchangeManagerToDI reads a stored record by key and binds the header and every child row
 * to ExchangeDIDataManager instances built over its XML elements.
 */
using CylaLia.BaseLayer.Connection.Transactions;

using CylaLia.ProcessForce.API.Core.Functional;
using CylaLia.ProcessForce.API.Core.Structures;

using SAPbobsCOM;

using CylaLia.Core.Connection;
using CylaLia.Core.DI.Tools;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        /// <summary>
        /// When the enclosing transaction fails to close, the added key is cleared and the held
        /// data object is released and nulled, so the next Add creates a fresh data interface.
        /// </summary>
        public virtual void OnCloseTransactionFailed(TransactionNotifyEventArgs eventargs)
        {
            addedKey = null;
            Memory.ReleaseComObject(SAPdata);
            SAPdata = null;
        }

        /// <summary>
        /// Returns -1 without touching the database when the bean only supports Update or BeforeAdd
        /// returns false, and 0 on success; any exception thrown in the body calls AfterAdd(false)
        /// and is rethrown wrapped in UDOException.
        /// </summary>
        public virtual int Add()
        {
            // The elapsed time is logged in the finally block, so early returns and failures are
            // timed too.
            var sw = Stopwatch.StartNew();
            try
            {
                if (SupportedMethod == SupporteMethod.Update)
                {
                    return -1;
                }

                if (!BeforeAdd())
                {
                    return -1;
                }

                SetDbVer();

                // SAPdata can still be held from an earlier Add that ran under a registered
                // transaction, so a new data interface is created only when none is held; the
                // services used to get it are released at once.
                if (SAPdata == null)
                {
                    var comp = ConnectionHolder.GetCompany(Token).GetCompanyService();
                    GeneralService srv = comp.GetGeneralService(UDOCode);
                    try
                    {
                        SAPdata = srv.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);
                    }
                    finally
                    {
                        Memory.ReleaseComObject(comp);
                        Memory.ReleaseComObject(srv);
                    }
                }
                // The bean's current values are serialized to XML and loaded into the data object.
                var xml = GetAsXML(true);
                SAPdata.FromXMLString(xml);
                CompanyService comp1 = ConnectionHolder.GetCompany(Token).GetCompanyService();
                bool singleTransaction = false;
                var srv1 = comp1.GetGeneralService(UDOCode);
                try
                {
                    // When RegisterTransaction returns false, the add runs through
                    // SingleExecutionWithoutTransaction with the token; otherwise it is called
                    // directly inside the registered transaction.
                    singleTransaction = RegisterTransaction();
                    if (!singleTransaction)
                    {
                        TransactionManager.SingleExecutionWithoutTransaction(() =>
                        {
                            addeddataParams = srv1.Add(SAPdata);
                        }, Token);
                    }
                    else
                    {
                        addeddataParams = srv1.Add(SAPdata);
                    }

                    // After the add, the new key is stored and the bean switches to Update mode,
                    // so a second Add call on it returns -1.
                    addedKey = GetLastObjectCodeInternal();
                    SupportedMethod = SupporteMethod.Update;
                    LastLogNumber++;
                }
                finally
                {
                    Memory.ReleaseComObject(comp1);
                    Memory.ReleaseComObject(srv1);
                }
                AfterAdd(true);
                // SAPdata is released only when no transaction was registered; otherwise it is
                // kept, and OnCloseTransactionFailed releases it if the transaction fails to
                // close.
                if (!singleTransaction)
                {
                    Memory.ReleaseComObject(SAPdata);
                    SAPdata = null;
                }
                return 0;
            }
            catch (Exception exp)
            {
                AfterAdd(false);
                throw new UDOException(exp.Message, exp);
            }
            finally
            {
                sw.Stop();
                _timeLogger.Debug($"Add {UDOCode} ,Time:{sw.ElapsedMilliseconds} ms");
            }
        }

        /// <summary>
        /// Mirrors Add: -1 when the bean only supports Add or BeforeUpdate returns false, 0
        /// otherwise, and a UDOException after AfterUpdate(false) on failure; Cancel is reset to
        /// false on every path.
        /// </summary>
        public virtual int Update()
        {
            Stopwatch sw = Stopwatch.StartNew(); ;
            try
            {
                if (SupportedMethod == SupporteMethod.Add)
                {
                    return -1;
                }
                if (!BeforeUpdate())
                {
                    return -1;
                }
                SetDbVer();
                CompanyService comp = ConnectionHolder.GetCompany(Token).GetCompanyService();
                GeneralService srv = comp.GetGeneralService(UDOCode);
                GeneralDataParams dataParams = srv.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams) as GeneralDataParams;


                try
                {
                    // When Cancel is set, nothing is read or written, but AfterUpdate(true) still
                    // runs and 0 is returned.
                    if (!Cancel)
                    {
                        // Document UDOs are located by DocEntry, all others by Code.
                        if (DocumentType == UDOTypes.Document)
                        {
                            dataParams.SetProperty("DocEntry",
                                udoinformation.usedProperties.First(p => p.Name == "DocEntry").GetValue(this, null));
                        }
                        else
                        {
                            // If Code has changed since originalCode was stored, the record is
                            // looked up by the old code so the existing row is found. Example:
                            // originalCode "A" and Code now "B" looks up "A", then originalCode
                            // becomes "B".
                            if (originalCode !=
                                udoinformation.usedProperties.First(p => p.Name == "Code").GetValue(this, null).ToString())
                                dataParams.SetProperty("Code", originalCode);
                            else
                                dataParams.SetProperty("Code",
                                    udoinformation.usedProperties.First(p => p.Name == "Code").GetValue(this, null));
                            originalCode = udoinformation.usedProperties.First(p => p.Name == "Code").GetValue(this, null).ToString();
                        }

                        // The stored record is fetched first, then the bean's XML is loaded into
                        // it before the status check and the write.
                        SAPdata = srv.GetByParams(dataParams);
                        var xml1 = GetAsXML(true);
                        SAPdata.FromXMLString(xml1);
                        UDOLogManager.CheckStatus(this);

                        // Same choice as in Add: without a registered transaction the update runs
                        // through SingleExecutionWithoutTransaction.
                        if (!RegisterTransaction())
                        {
                            TransactionManager.SingleExecutionWithoutTransaction(() =>
                            {
                                srv.Update(SAPdata);
                            }, Token);
                        }
                        else
                            srv.Update(SAPdata);
                        // After the write, the last log entry for this bean's key is read.
                        UDOLogManager.GetLastLogEntry(this, GetKey());
                    }
                    Cancel = false;
                    AfterUpdate(true);
                }
                finally
                {
                    Memory.ReleaseComObject(comp);
                    Memory.ReleaseComObject(srv);
                    Memory.ReleaseComObject(SAPdata);
                    Memory.ReleaseComObject(SAPParams);
                }
                return 0;
            }
            catch (Exception exp)
            {
                AfterUpdate(false);
                throw new UDOException(exp.Message, exp);
            }
            finally
            {
                Cancel = false;
                sw.Stop();
                _timeLogger.Debug($"Update {UDOCode} ,Time:{sw.ElapsedMilliseconds} ms");
            }
        }

        /// <summary>
        /// Loads the record with the given key and rebinds the bean's field dictionaries to its
        /// XML; returns 0, and exceptions pass through unwrapped. For document UDOs the key goes
        /// through Convert.ToInt32, so a non-numeric key throws there.
        /// </summary>
        protected int ReplaceExchangeManagerToDI(string key)
        {
            CompanyService comp = ConnectionHolder.GetCompany(Token).GetCompanyService();
            GeneralService srv = comp.GetGeneralService(UDOCode);
            GeneralDataParams dataParams = srv.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams) as GeneralDataParams;
            try
            {
                if (DocumentType == UDOTypes.Document)
                    dataParams.SetProperty("DocEntry", Convert.ToInt32(key));
                else
                    dataParams.SetProperty("Code", key);
                // RaiseEvents is off while the data managers are replaced, and it is set back to
                // true only when the method succeeds.
                RaiseEvents = false;
                SAPdata = srv.GetByParams(dataParams);
                xml = SAPdata.ToXMLString();
                var doc = XDocument.Parse(xml);
                // Header fields are the direct children of the root element named after the UDO,
                // minus elements whose names end in "Collection", which hold child rows.
                var masterData = doc.Element(udoinformation.UdoName).Elements().Where(p => !p.Name.LocalName.EndsWith("Collection"));

                // Every header and child-row field is marked as changed before the rebinding.
                FieldDictionary.SetAllFieldsAsChanged();
                foreach (var child in ChildDictionary)
                    foreach (IUDOChildBean bean in Childs[child.Value].Childs)
                        (bean as ChildBeans).FieldDictionary.SetAllFieldsAsChanged();


                FieldDictionary.DataManager = new ExchangeDIDataManager(TableName, masterData);
                foreach (KeyValuePair<string, string> child in ChildDictionary)
                {
                    // Rows come from the first element named after the child key plus
                    // "Collection"; row 0 binds to the child collection's own field dictionary
                    // rather than to a child bean.
                    var elements = doc.Descendants(child.Key + "Collection").FirstOrDefault();
                    int index = 0;
                    foreach (XElement row in elements.Elements())
                    {
                        if (index == 0)
                        {
                            Childs[child.Value].FieldDictionary.DataManager = new ExchangeDIDataManager(child.Key, row.Elements());
                            Childs[child.Value].FieldDictionary.DataManager.RowIndex = index;
                            Childs[child.Value].FieldDictionary.DataManager.NewRow = false;
                        }
                        else
                        {

                            // Rows past the existing child beans get a new bean from InternalAdd,
                            // marked NewRow and cleaned; the other rows rebind existing beans with
                            // NewRow false. Example: with 2 beans and 3 rows, row 1 reuses a bean
                            // and row 2 adds one, since 2 <= 2.
                            var dictioanryChildCount = Childs[child.Value].Childs.Count;
                            if (dictioanryChildCount <= index)
                            {
                                Childs[child.Value].InternalAdd();
                                (Childs[child.Value].Childs[index] as ChildBeans).FieldDictionary.DataManager = new ExchangeDIDataManager(child.Key, row.Elements());
                                (Childs[child.Value].Childs[index] as ChildBeans).FieldDictionary.DataManager.NewRow = true;
                                (Childs[child.Value].Childs[index] as ChildBeans).FieldDictionary.DataManager.RowIndex = index;
                                (Childs[child.Value].Childs[index] as ChildBeans).FieldDictionary.Clean();
                            }
                            else
                            {
                                (Childs[child.Value].Childs[index] as ChildBeans).FieldDictionary.DataManager = new ExchangeDIDataManager(child.Key, row.Elements());
                                (Childs[child.Value].Childs[index] as ChildBeans).FieldDictionary.DataManager.NewRow = false;
                                (Childs[child.Value].Childs[index] as ChildBeans).FieldDictionary.DataManager.RowIndex = index;
                            }
                        }


                        index++;
                    }
                    var childs = Childs[child.Value].Childs;

                    // Beans left over past the last XML row get a clone of the collection's data
                    // manager with NewRow false.
                    for (var i = index; i < childs.Count; i++)
                    {
                        (childs[i] as ChildBeans).FieldDictionary.DataManager = (IExchangeDataManager)Childs[child.Value].FieldDictionary.DataManager.Clone();
                        (childs[i] as ChildBeans).FieldDictionary.DataManager.NewRow = false;
                        (childs[i] as ChildBeans).FieldDictionary.DataManager.RowIndex = index;
                    }
                }
                // After reloading, the bean is in Update mode, so Add returns -1 until it changes.
                SupportedMethod = SupporteMethod.Update;
                RaiseEvents = true;
            }
            finally
            {
                // Every COM object taken here is released, whether or not the rebinding succeeded.
                Memory.ReleaseComObject(SAPdata);
                Memory.ReleaseComObject(SAPParams);
                Memory.ReleaseComObject(srv);
                Memory.ReleaseComObject(dataParams);
                Memory.ReleaseComObject(comp);
            }
            return 0;
        }
    }
}
