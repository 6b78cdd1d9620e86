/*
 * Caches SAP Business One UI API user data sources by uid and, on request, releases the cached COM
 * objects together with the collection they came from.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using SAPbouiCOM;
using CylaLia.Core.DI.Tools;

namespace CylaLia.ProcessForce.API.Core.Structures
{
    class UDSDataHolder
    {
        private Dictionary<string, SAPbouiCOM.UserDataSource> daatasources;
        private SAPbouiCOM.UserDataSources UserDataSources;


        public UDSDataHolder(SAPbouiCOM.UserDataSources userdatasources)
        {
            UserDataSources = userdatasources;
            daatasources = new Dictionary<string, SAPbouiCOM.UserDataSource>();
        }

        [Log]
        public SAPbouiCOM.UserDataSource Item(string uid)
        {
            // A cache hit skips the COM call; a miss fetches the source once and stores it.
            if (daatasources.ContainsKey(uid))
                return daatasources[uid];

            var value = UserDataSources.Item(uid);
            daatasources.Add(uid, value);
            return value;
        }

        [Log]
        public void Clear()
        {
            foreach (var key in daatasources)
                Memory.ReleaseComObject(key.Value);
            Memory.ReleaseComObject(UserDataSources);
           
        }
    }
}
