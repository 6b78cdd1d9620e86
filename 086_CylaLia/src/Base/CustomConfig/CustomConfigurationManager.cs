/*
 * Keeps one custom configuration reader and one writer for table "@CT_WMS_OCCT" per server and
 * database in RootWorkItem.Items. They are created on first request under keys built from the
 * connection's ServerName and DatabaseName. Init registers a reader ahead of time, and Remove
 * drops it so the next GetReader builds a new one.
 */
using CylaLia.Connection;
using CylaLia.Core2;
using CylaLia.Tools.CustomConfig;
using CylaLia.WMS.API.BusinessObjects.Configuration.CustomConfig;
using OpenNETCF.IoC;
using System.Collections.Generic;

namespace CylaLia.Base.CustomConfig
{
    public class CustomConfigurationManager
    {
        /// <summary>
        /// A null connection gets a new MockupEmptyCustomConfigReaderDB that is not cached. For
        /// server "srv" and database "db1", the cache key is "BasicCustomConfigReader_srv_db1".
        /// </summary>
        public static ICustomConfigReaderDB GetReader(WMSConnection conn)
        {
            if(conn == null)
            {
                return new MockupEmptyCustomConfigReaderDB();
            }

            string key = "BasicCustomConfigReader_" + conn.ServerName + "_" + conn.DatabaseName;

            var basicCustomConfigReader = RootWorkItem.Items.Get<ICustomConfigReaderDB>(key);
            if(basicCustomConfigReader == null)
            {
                basicCustomConfigReader = new CustomConfigReaderDB(conn, "@CT_WMS_OCCT");
                RootWorkItem.Items.Add(basicCustomConfigReader, key);
            }

            return basicCustomConfigReader;
        }

        /// <summary>
        /// Unlike GetReader, conn must be non-null here. Every caller for the same database shares
        /// one writer, and so shares its pending values until someone calls Update.
        /// </summary>
        public static ICustomConfigWriterDB GetWriter(WMSConnection conn)
        {
            string key = "BasicCustomConfigWriter_" + conn.ServerName + "_" + conn.DatabaseName;

            var basicCustomConfigWriter = RootWorkItem.Items.Get<ICustomConfigWriterDB>(key);
            if (basicCustomConfigWriter == null)
            {
                basicCustomConfigWriter = new CustomConfigWriterDB(conn, "@CT_WMS_OCCT");
                RootWorkItem.Items.Add(basicCustomConfigWriter, key);
            }

            return basicCustomConfigWriter;
        }

        /// <summary>
        /// Adds a reader only when the key is absent, so an existing reader is never replaced.
        /// </summary>
        public static void InitCustomConfigurationReader(WMSConnection conn)
        {
            string key = "BasicCustomConfigReader_" + conn.ServerName + "_" + conn.DatabaseName;
            if(!RootWorkItem.Items.Contains(key))
            {
                RootWorkItem.Items.Add(new CustomConfigReaderDB(conn, "@CT_WMS_OCCT"), key);
            }
        }

        /// <summary>
        /// Does nothing when no reader is registered. Writers have no matching removal here.
        /// </summary>
        public static void RemoveCustomConfigurationReader(WMSConnection conn)
        {
            string key = "BasicCustomConfigReader_" + conn.ServerName + "_" + conn.DatabaseName;
            if(RootWorkItem.Items.Contains(key))
            {
                var basicCustomConfigReader = RootWorkItem.Items.Get<ICustomConfigReaderDB>(key);
                RootWorkItem.Items.Remove(basicCustomConfigReader);
            }
        }


    }


}
