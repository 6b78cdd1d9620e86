// Stand-in for the SAP Business One client's UI API (SAPbouiCOM): the event objects the client hands to an add-on.
namespace SAPbouiCOM
{
    public enum BoModifiersEnum { mt_None = 0, mt_SHIFT = 1, mt_CTRL = 2, mt_ALT = 4 }

    public enum BoWindowsMessageType { bo_WM_TIMER = 0 }

    public class ItemEvent : StandIn
    {
        public bool ActionSuccess { get; set; }
        public bool BeforeAction { get; set; }
        public bool Before_Action { get => BeforeAction; set => BeforeAction = value; }
        public int CharPressed { get; set; }
        public string ColUID { get; set; } = "";
        public BoEventTypes EventType { get; set; }
        public int FormMode { get; set; }
        public int FormType { get; set; }
        public int FormTypeCount { get; set; }
        public string FormTypeEx { get; set; } = "";
        public string FormUID { get; set; } = "";
        public bool InnerEvent { get; set; }
        public bool ItemChanged { get; set; }
        public string ItemUID { get; set; } = "";
        public BoModifiersEnum Modifiers { get; set; }
        public int PopUpIndicator { get; set; }
        public int Row { get; set; } = -1;
    }

    public class MenuEvent : StandIn
    {
        public bool BeforeAction { get; set; }
        public bool InnerEvent { get; set; }
        public string MenuUID { get; set; } = "";
    }

    public class BusinessObjectInfo : StandIn
    {
        public bool ActionSuccess { get; set; }
        public bool BeforeAction { get; set; }
        public BoEventTypes EventType { get; set; }
        public string FormTypeEx { get; set; } = "";
        public string FormUID { get; set; } = "";
        public string ObjectKey { get; set; } = "";
        public string Type { get; set; } = "";
    }

    public class ContextMenuInfo : StandIn
    {
        public bool ActionSuccess { get; set; }
        public bool BeforeAction { get; set; }
        public string ColUID { get; set; } = "";
        public BoEventTypes EventType { get; set; } = BoEventTypes.et_RIGHT_CLICK;
        public string FormUID { get; set; } = "";
        public string ItemUID { get; set; } = "";
        public int Row { get; set; } = -1;
        public BoModifiersEnum Modifiers { get; set; }
    }

    public class ProgressBarEvent : StandIn
    {
        public bool BeforeAction { get; set; }
        public BoProgressBarEventTypes EventType { get; set; }
    }

    public enum BoProgressBarEventTypes { pbet_ProgressBarCreated = 0, pbet_ProgressBarStopped = 1, pbet_ProgressBarReleased = 2 }

    public class LayoutKeyInfo : StandIn
    {
        public bool BeforeAction { get; set; }
        public string FormUID { get; set; } = "";
    }
}

namespace SAPbouiCOM
{
    public class ChooseFromListEvent : ItemEvent
    {
        public string ChooseFromListUID { get; set; } = "";
        public DataTable SelectedObjects { get; set; }
    }
}
