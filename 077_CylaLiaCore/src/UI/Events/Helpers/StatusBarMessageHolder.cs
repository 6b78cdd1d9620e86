namespace CylaLia.Core.UI.Events.Helpers
{
    using SAPbouiCOM;

    /// <summary>
    /// Klasa przechowujące statuczne ostatnie informacje o statusach zwrotnych
    /// </summary>
    public sealed class StatusBarMessageHolder
    {
        private string _msgText;
        private BoMessageTime _msgTime;
        private BoStatusBarMessageType _msgType;
        /// <summary>
        /// Created eagerly when the type initializes, so every caller shares this single holder.
        /// </summary>
        private static readonly StatusBarMessageHolder _instance = new StatusBarMessageHolder();
        private StatusBarMessageHolder()
        {
        }
        /// <summary>
        /// Zwraca instancję klasy
        /// </summary>
        /// <returns>Inscajca klasy <see cref="StatusBarMessageHolder"/></returns>
        public static StatusBarMessageHolder Instance
        {
            get
            {
                return _instance;
            }
        }
        /// <summary>
        /// Zwraca ostatnią treści komunikatu
        /// </summary>
        /// <returns>Treść komunikatu</returns>
        public string MessageText
        {
            get
            {
                return _msgText;
            }
        }
        /// <summary>
        /// Zwraca amksymalna długosc czasu wyświetlania komunikatu
        /// </summary>
        /// <returns>Timeout komunikatu</returns>
        public BoMessageTime MessageTime
        {
            get
            {
                return _msgTime;
            }
        }
        /// <summary>
        /// Zwraca ostatni typ koumunikatu 
        /// </summary>
        /// <returns>Typ komunikaty</returns>
        public BoStatusBarMessageType MessageType
        {
            get
            {
                return _msgType;
            }
        }
        /// <summary>
        /// Zapisuje komunikat
        /// </summary>
        /// <param name="msgText">Tekst komunikaty</param>
        /// <param name="msgTime">Maksymalna długośc czasu wyświtelenia s</param>
        /// <param name="msgType">Typ Komunikatu</param>
        public void SetStatusBarMessage(string msgText, BoMessageTime msgTime, BoStatusBarMessageType msgType)
        {
            // Overwrites the previous message entirely; only the last message set is kept.
            _msgText = msgText;
            _msgTime = msgTime;
            _msgType = msgType;
        }
        /// <summary>
        /// Czyści komunikat
        /// </summary>
        public void Clear()
        {
            // Message time is left unchanged, so MessageTime still returns the last stored value
            // after clearing.
            _msgText = string.Empty;
            // After clearing, the type reads as a warning rather than the enum default, and the
            // text is empty rather than null.
            _msgType = BoStatusBarMessageType.smt_Warning;
        }
    }
}
