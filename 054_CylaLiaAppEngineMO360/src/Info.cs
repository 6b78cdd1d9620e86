using System.Collections.Generic;
using CylaLia.AppEngine.MO360.Objects;
using CylaLia.Core2;

namespace CylaLia.AppEngine.MO360
{
    /// <summary>
    /// Package descriptor for MO360. Exposes one stored document type, the saved planning-chart
    /// view, and creates it on request by type code.
    /// </summary>
    public class Info : CoreInfo
    {
        //name pakietu
        public const string Name = "MO360";

        //wersja pakietu
        public const string NameVersion = "1.0.0.6";

        //wersja bazy danych tego pakietu, nadawana dla nowych pakietów
        public const double DbVersion = 1.1;

        private readonly List<string> implementedObjects = new List<string>();

        public Info()
            : base(Name, NameVersion, DbVersion)
        {
            // Every type code that CreateObject can build must also be listed here, so
            // ImplementObject and CreateObject stay in agreement.
            implementedObjects.Add(SavedGanttViewSystem._Object);
        }

        /// <summary>
        ///if object is implemented should return object instance
        /// </summary>
        /// <param name="Token"></param>
        /// <param name="ObjectType">object type code</param>
        /// <returns></returns>
        public override object CreateObject(string Token, string ObjectType)
        {
            // Throws if ObjectType is null. Any type code other than the saved view yields null.
            if (ObjectType.Equals(SavedGanttViewSystem._Object))
            {
                return CoreManager.GetUDO<SavedGanttView>(Token);
            }
            return null;
        }

        public override double GetCurrentDBVersion(string Token)
        {
            return 1;
        }

        public override bool ImplementObject(string ObjectType)
        {
            return implementedObjects.Contains(ObjectType);
        }
    }
}
