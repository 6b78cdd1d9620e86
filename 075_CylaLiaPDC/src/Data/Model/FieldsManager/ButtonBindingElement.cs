/*
 * Holds the five strings that describe one button's binding, which are a command name and its
 * parameter, a tooltip, an icon and a brush binding, all set together by the constructor. Each
 * property only reads or writes its backing field and raises no change notification, so anything
 * bound to it is not told of a later change.
 */
namespace CylaLia.PDC.Data.Model.FieldsManager
{
    public class ButtonBindingElement
    {
        private string _Command;
        private string _CommandParam;
        private string _ToolTip;
        private string _Icon;
        private string _BrushBind;

        public string Command
        {
            get
            {
                return _Command;
            }

            set
            {
                _Command = value;
            }
        }

        public string CommandParam
        {
            get
            {
                return _CommandParam;
            }

            set
            {
                _CommandParam = value;
            }
        }

        public string ToolTip
        {
            get
            {
                return _ToolTip;
            }

            set
            {
                _ToolTip = value;
            }
        }

        public string Icon
        {
            get
            {
                return _Icon;
            }

            set
            {
                _Icon = value;
            }
        }

        public string BrushBind
        {
            get
            {
                return _BrushBind;
            }

            set
            {
                _BrushBind = value;
            }
        }

        /// <summary>
        /// The setters run in a different order from the parameters, which has no effect because
        /// they only store values; null arguments are stored as given.
        /// </summary>
        public ButtonBindingElement(string command, string commandParam, string tooltip, string icon, string brushBind)
        {
            Command = command;
            ToolTip = tooltip;
            CommandParam = commandParam;
            Icon = icon;
            BrushBind = brushBind;
        }
    }
}
