/*
 * Defines the shared bean contract: field values read and written through a dynamic string
 * indexer, and Add, GetByKey, Update and Delete with int results. It also exposes error text,
 * table and UDO names, user-defined fields, XML export and a token, and is disposable.
 */
using System;
using System.Linq;
using CylaLia.BaseLayer.DI;

namespace CylaLia.Core2.Beans
{
    public interface IUDOBean:IDisposable
    {
        /// <summary>
        /// Property for set and get value from UDO
        /// </summary>
        /// <param name="propName">UDO field identifier</param>
        dynamic this[string propName] { get; set; }
        string ErrorDescription { get; }
        void Clean();
        int Add();
        int GetByKey(string key);
        int Update();
        int Delete();
        object GetLastObjectCode();
        string UdoTableName { get; }
        string UdoLogTableName { get; }
        string UdoName { get; }
        bool CanDelete();
        IUDFItems UDFItems { get; }
        /// <summary>
        /// When onlyFilledRows is omitted it defaults to true.
        /// </summary>
        string GetAsXML(bool onlyFilledRows = true);
        string Token { get; }
        bool RefreshHeaderData();
    }
}
