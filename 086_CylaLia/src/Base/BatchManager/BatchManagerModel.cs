using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using CylaLia.Base.CustomConfig;
using CylaLia.Connection;
using CylaLia.Tools.BatchManager;
using CylaLia.Tools.BatchManager.Settings;
using OpenNETCF.IoC;

namespace CylaLia.Base.BatchManager
{
    /// <summary>
    /// Settings for batch queue checks, held once per server and database pair and persisted as one
    /// JSON value under a fixed configuration key.
    /// </summary>
    public class BatchManagerModel
    {
        /// <summary>
        /// Metoda zwraca instancję Manager klasy BatchManagerModel
        /// </summary>
        /// <param name="conn"></param>
        /// <returns></returns>
        public static BatchManagerModel Manager(WMSConnection conn)
        {
            // The cache key joins server and database names, so two connections to the same
            // database share one model and its in-memory edits.
            BatchManagerModel model = RootWorkItem.Items.Get<BatchManagerModel>(string.Format("{0}_{1}_{2}", "BatchQueueManagerModel", conn.ServerName, conn.DatabaseName));

            // Only the first caller for a key reads the database; later changes made elsewhere are
            // not seen until the cached model is replaced.
            if (model == null)
            {
                model = new BatchManagerModel(conn);
                RootWorkItem.Items.Add(model, string.Format("{0}_{1}_{2}", "BatchQueueManagerModel", conn.ServerName, conn.DatabaseName));
            }

            return model;
        }

        /// <summary>
        /// Pusty konstruktor
        /// </summary>
        public BatchManagerModel()
        {
         
            // Lists and defaults are never null after construction, so a missing or empty stored
            // value still leaves a usable empty configuration.
            ListTransactionModel = new List<BatchManagerTransactionModel>();
            ListEnableTransaction = new List<string>();
            DefaultSettings = new SettingBatchManager();
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="conn"></param>
        public BatchManagerModel(WMSConnection conn) : this()
        {
            _conn = conn;
            // Loading in the constructor means a freshly cached model already reflects the stored
            // JSON.
            Load();
        }

        /// <summary>
        /// Lista wszystkich typów transakcji
        /// </summary>
        public List<BatchManagerTransactionModel> ListTransactionModel { get; set; }

        /// <summary>
        /// Ustawienia dla wszystkich magazynów i wszystkich regałów
        /// <para>Używane gdy nie wykorzystujemy rozszerzonych opcji</para>
        /// </summary>
        public SettingBatchManager DefaultSettings { get; set; }

        /// <summary>
        /// Lista wszystkich transakcji dla których zaznaczyliśmy "aktywuj batch queue manager"
        /// </summary>
        public List<string> ListEnableTransaction { get; set; }

        /// <summary>
        /// Kept private so the serializer in Save and Load does not write or expect the connection.
        /// </summary>
        private WMSConnection _conn { get; set; }

        /// <summary>
        /// Zapisuje aktualne ustawienia w bazie danych
        /// </summary>
        public void Save()
        {
            JavaScriptSerializer sr = new JavaScriptSerializer();
            // Serializes the whole model, so any public property added here becomes part of the
            // stored JSON.
            string obj = sr.Serialize(this);
            ICustomConfigWriterDB writer = CustomConfigurationManager.GetWriter(_conn);
            writer.SetValue(this.DbFieldsSettingKey(), obj);
            writer.Update();
        }

        /// <summary>
        /// Wczytuje informacje z bazy danych
        /// </summary>
        public void Load()
        {
            String value = CustomConfigurationManager.GetReader(_conn).ReadValue(this.DbFieldsSettingKey());
            // With no stored value the constructor defaults stay: no transactions enabled and
            // empty default settings.
            if (String.IsNullOrEmpty(value))
            {
                return;
            }

            JavaScriptSerializer jSearializer = new JavaScriptSerializer();
            // Deserialization needs the parameterless constructor; the connection-taking one would
            // recurse into Load.
            BatchManagerModel model = jSearializer.Deserialize<BatchManagerModel>(value);
            // Properties are copied onto this instance so the object already registered in the
            // cache stays the same one.
            DefaultSettings = model.DefaultSettings;
            ListEnableTransaction = model.ListEnableTransaction;
            ListTransactionModel = model.ListTransactionModel;
        }

        private string DbFieldsSettingKey()
        {
            return "BatchQueueManagerModel";
        }
    }
}
