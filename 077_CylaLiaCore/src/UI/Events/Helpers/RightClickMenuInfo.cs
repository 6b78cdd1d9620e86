using SAPbouiCOM;

namespace CylaLia.Core.UI.Events.Helpers
{
    /// <summary>
    /// Klasa stanowiąca singletona zawierającego informacje o zdrzeniu kliknięcia prawego przycisku myszy
    /// </summary>
    public class RightClickMenuInfo
    {
        /// <summary>
        /// Created lazily on first access to Instance and never reset, so values persist between
        /// right-clicks until overwritten.
        /// </summary>
        private static RightClickMenuInfo instance = null;
        private static readonly object padlock = new object();

        /// <summary>
        /// ID pola na którym znajdował się focus w momencie naciśnięcia prawego klawisza myszy
        /// </summary>
        public string ColumnId { get; set; }
        /// <summary>
        /// Typ typu zdażeńia
        /// </summary>
        public BoEventTypes EventType { get; set; }

        /// <summary>
        /// UniqueID formy na której wywołano zdarzenie prawego kliknięcia myszy
        /// </summary>
        public string FormUid { get; set; }
        /// <summary>
        /// ItemID controlki na której wywołano zdarzenie prawego kliknięcia myszy
        /// </summary>
        public string ItemUid { get; set; }
        /// <summary>
        /// Numer wiersza na którym wywołano zdarzenie prawego kliknięcia myszy
        /// </summary>
        public int Row { get; set; }


        /// <summary>
        /// Private constructor keeps Instance as the only way to obtain an object.
        /// </summary>
        RightClickMenuInfo() { }

        /// <summary>
        /// Zwraca instancję singletona <see cref="RightClickMenuInfo"/>
        /// </summary>
        public static RightClickMenuInfo Instance
        {
            get
            {
                // The lock makes concurrent first accesses create only one instance; the
                // properties themselves are set without locking.
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new RightClickMenuInfo();
                    }
                    return instance;
                }
            }
        }

    }
}
