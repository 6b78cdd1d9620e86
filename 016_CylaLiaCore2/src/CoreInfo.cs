/*
 * Abstract base holding a solution's name, version and database version, fixed at construction;
 * subclasses create objects by type name, report which types they implement, look up the current
 * database version per token, and may assign a translation delegate.
 */
using CylaLia.Core2.Translations;

namespace CylaLia.Core2
{
    public abstract class CoreInfo
    {
        public readonly string SolutionName;
        public readonly string SolutionVersion;
        public readonly double SolutionDBVersion;
        public abstract object CreateObject(string Token, string ObjectType);

        public abstract bool ImplementObject(string ObjectType);

        public abstract double GetCurrentDBVersion(string Token);

        private TranslationStreamDelegate streamDelegate;

        /// <summary>
        /// Only subclasses can assign this, and it stays null until one does.
        /// </summary>
        public TranslationStreamDelegate TranslationInvoker { get => streamDelegate; protected set => streamDelegate = value; }

        public CoreInfo(string solutionName, string solutionVersion, double dbVersion)
        {
            SolutionName = solutionName;
            SolutionVersion = solutionVersion;
            SolutionDBVersion = dbVersion;
        }
    }
}
