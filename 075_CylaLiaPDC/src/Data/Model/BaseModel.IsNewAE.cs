using CylaLia.PDC.Data.Model.AppEngine;

namespace CylaLia.PDC.Data.Model
{
    public partial class BaseModel
    {
        /// <summary>
        /// The version route (GetAEVersion) is what tells a new AppEngine from an old one: a server that answers
        /// it with a version is new. An old one fails the probe, which every caller takes as "old".
        /// </summary>
        public static bool IsNewAE(AEVersionModel version)
        {
            return version != null;
        }
    }
}
