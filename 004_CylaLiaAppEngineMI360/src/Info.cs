/*
 * Registers this module with the core under the name MI360 and its version numbers, and acts as
 * the factory for the one object type it implements, the Starred UDO.
 */
using CylaLia.AppEngine.MI360.Objects;
using CylaLia.Core2;
using System.Collections.Generic;

namespace CylaLia.AppEngine.MI360
{
    public class Info : CoreInfo
    {
        public const string Name = "MI360";
        public new const string NameVersion = "1.0.1.4";
        public new const double DbVersion = 1.1;

        private readonly List<string> implementedObjects = new List<string>();

        public Info()
            : base(Name, NameVersion, DbVersion)
        {
            // ImplementObject checks this list, so it must contain every code that CreateObject
            // can build.
            implementedObjects.Add("CT_MI_StarredTable");
        }

        public override object CreateObject(string Token, string ObjectType)
        {
            // Only the Starred object code is recognised and any other type gives null; a null
            // ObjectType throws at Equals before that point.
            if (ObjectType.Equals("CT_MI_StarredTable"))
            {
                IStarred i = CoreManager.GetUDO<Starred>(Token);
                return i;
            }
            return null;
        }

        public override double GetCurrentDBVersion(string Token)
        {
            double dbVersion = 1;
            return dbVersion;
        }

        public override bool ImplementObject(string ObjectType)
        {
            bool t = implementedObjects.Contains(ObjectType);
            return t;
        }
    }
}
