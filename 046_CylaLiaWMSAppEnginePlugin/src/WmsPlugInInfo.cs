/*
 * Registers the plugin with the core framework under a fixed name, version and database version.
 * It creates the inventory counting header UDO when asked for object type CT_WMS_OINC.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core2;

namespace CylaLia.WMS.AppEngine.Plugin
{
    class WmsPlugInInfo : CoreInfo
    {
        #region public consts
        public const string Name = "InventoryCountingRequestWmsPlugin";
        public const string NameVersion = "1.0.0.1";
        public const double DbVersion = 1.1;
        readonly List<string> implementedObjects = new List<string>();

        public WmsPlugInInfo()
            : base(Name, NameVersion, DbVersion)
        {
        }

        #endregion

        #region overriden from base

        public override object CreateObject(string Token, string ObjectType)
        {
            // This comparison is ordinal and case-sensitive, so any other type, including a
            // different casing, falls through to null; a null ObjectType throws here.
            if (ObjectType.Equals("CT_WMS_OINC"))
            {
                var uoObj = CoreManager.GetUDO<CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header.InventoryCountingHeader>(Token);
                return uoObj;
            }

            return null;
        }

        public override double GetCurrentDBVersion(string Token)
        {
            // Returns 1.0 whatever the token, independently of the DbVersion constant passed to
            // the base.
            return 1.0;
        }

        public override bool ImplementObject(string ObjectType)
        {
            var obj = implementedObjects.Contains(ObjectType);
            return obj;
        }
        #endregion
    }
}
