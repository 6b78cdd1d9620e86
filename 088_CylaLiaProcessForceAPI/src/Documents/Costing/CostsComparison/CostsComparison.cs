/*
 * Holds the code and name of a costs comparison object and tells subscribers when either changes.
 * Each property setter compares the new value with the stored one and stores it only when they
 * differ. It then raises the matching event, but only when a handler is attached and the inherited
 * RaiseEvents flag is on.
 */
namespace CylaLia.ProcessForce.API.Documents.Costing.CostsComparison
{
    /// <summary>
    /// Costs Comparison UDO
    /// </summary>
    internal partial class CostsComparison : CylaLia.ProcessForce.API.Core.UDOBean, ICostsComparison
    {
        private int _docEntry;
        private System.EventHandler ExtraEventHandler1;
        private System.EventHandler ExtraEventHandler2;
        private System.EventHandler ExtraEventHandler3;
        private int _logInst;
        private System.EventHandler ExtraEventHandler4;
        private int _userSign;
        private System.EventHandler ExtraEventHandler5;
        private System.EventHandler ExtraEventHandler6;
        private System.EventHandler ExtraEventHandler7;
        private System.EventHandler ExtraEventHandler8;
        private System.EventHandler ExtraEventHandler9;
        private System.EventHandler ExtraEventHandler10;
        private System.EventHandler ExtraEventHandler11;
        private System.EventHandler ExtraEventHandler12;
        private System.EventHandler ExtraEventHandler13;
        private System.EventHandler ExtraEventHandler14;
        private System.EventHandler ExtraEventHandler15;
        private System.EventHandler ExtraEventHandler16;
        private System.EventHandler ExtraEventHandler17;
        private System.EventHandler ExtraEventHandler18;
        private System.EventHandler ExtraEventHandler19;

        public event System.EventHandler CodeChanged;

        public string Code
        {
            get => _code;
            set
            {
                // String comparison is by value, so assigning the same text again stores nothing
                // and raises no event; null replacing null also counts as unchanged.
                if (_code != value)
                {
                    // The field is updated before the event fires, so handlers that read Code see
                    // the new value.
                    _code = value;
                    // With RaiseEvents false the value still changes but CodeChanged is skipped;
                    // the null check avoids invoking an event that has no subscribers.
                    if (CodeChanged != null && RaiseEvents)
                    {
                        CodeChanged.Invoke(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        public event System.EventHandler NameChanged;

        public string Name
        {
            get => _name;
            set
            {
                // Same pattern as Code: changing Name from "A" to "B" fires NameChanged once,
                // while setting "B" again fires nothing.
                if (_name != value)
                {
                    _name = value;
                    if (NameChanged != null && RaiseEvents)
                    {
                        NameChanged.Invoke(this, System.EventArgs.Empty);
                    }
                }
            }
        }
    }
}
