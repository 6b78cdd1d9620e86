/*
 * Caches user data sources by uid so each uid is fetched from the wrapped
 * DisposableUserDataSources once, and later requests return the same object.
 */
using CylaLia.Core;
using CylaLia.Core.UI.Disposable;
using DataSources = CylaLia.Core.UI.Disposable.DataSources;
using CylaLia.ProcessForce.API;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Core.Structures
{
    internal class DisposableUDSDataHolder
    {
        private Dictionary<string, DataSources.DisposableUserDataSource> daatasources;
        private DataSources.DisposableUserDataSources UserDataSources;

        public DisposableUDSDataHolder(DataSources.DisposableUserDataSources userdatasources)
        {
            UserDataSources = userdatasources;
            daatasources = new Dictionary<string, DataSources.DisposableUserDataSource>();
        }

        [Log]
        public DataSources.DisposableUserDataSource Item(string uid)
        {
            // A repeated uid is answered from the dictionary; only the first request for a uid
            // reaches the wrapped collection.
            if (daatasources.ContainsKey(uid))
                return daatasources[uid];

            var value = UserDataSources.Item(uid);
            // Add runs only after a miss, so the key is always new here.
            daatasources.Add(uid, value);
            return value;
        }
    }
}
