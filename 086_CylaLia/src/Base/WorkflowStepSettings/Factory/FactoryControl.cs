/*
 * Base for control builders. Each one wraps a single Item, exposes its layout, colour and font
 * fields as properties, and keeps a list of Action commands. GetControlToXML fills the item's
 * Specific with the databinding, then the action descriptions, then whatever the derived Execute
 * adds, and returns the same Item instance each time.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using CylaLia.WebAPI.Model.UI.AppDescription;

#endregion

namespace CylaLia.Base.WorkflowStepSettings.Factory
{
    public abstract class FactoryControl : ICommand
    {
        protected List<Action> _listAction { get; set; } = new List<Action>();
        protected Item _item { get; set; }

        /// <summary>
        /// Reads and writes _item.Type directly; derived constructors can set it only because the
        /// base constructor has already created _item.
        /// </summary>
        protected int _type
        {
            get { return _item.Type; }
            set { _item.Type = value; }
        }

        #region Public properties

        public string UidName
        {
            get { return _item.Uid; }
        }

        public int With
        {
            get => _item.Width;
            set => _item.Width = value;
        }

        public int Height
        {
            get => _item.Height;
            set => _item.Height = value;
        }

        public int Top
        {
            get => _item.Top;
            set => _item.Top = value;
        }

        public int Left
        {
            get => _item.Left;
            set => _item.Left = value;
        }

        public double FontSize
        {
            get => _item.FontSize;
            set => _item.FontSize = value;
        }

        /// <summary>
        /// Only a stored 1 counts as enabled; 0, 2 or any other value reads back as false.
        /// </summary>
        public bool Enabled
        {
            get
            {
                if (_item.Enabled == 1)
                    return true;
                return false;
            }
            set { _item.Enabled = value ? 1 : 0; }
        }

        /// <summary>
        /// Stored as the integer value of the System.Drawing FontStyle flags, so Bold and Italic
        /// together round-trip as one combined number.
        /// </summary>
        public FontStyle FontStyle
        {
            get { return (FontStyle) _item.TextStyle; }
            set { _item.TextStyle = (int) value; }
        }

        public string BindField { get; set; }

        public int Type
        {
            get { return _type; }
        }

        public string BackgroundColor
        {
            get => _item.BackgroundColor;
            set { _item.BackgroundColor = value; }
        }

        public int FontColor
        {
            get => _item.ForeColor;
            set => _item.ForeColor = value;
        }

        public string CustomPropertyBinding
        {
            get => _item.CustomPropertyBinding;
            set => _item.CustomPropertyBinding = value;
        }

        #endregion

        #region methods

        /// <summary>
        /// These defaults run before the derived constructor, which may overwrite them, as
        /// FactoryIconControl does with BackgroundColor.
        /// </summary>
        public FactoryControl(string uidName)
        {
            _item = new Item();
            _item.Uid = uidName;

            BindField = "";
            BackgroundColor = "255;255;255";
        }

        public virtual void AddAction(Action action)
        {
            _listAction.Add(action);
        }

        public virtual List<Action> GetListAction()
        {
            return _listAction;
        }

        /// <summary>
        /// Order matters: SetDateBind assigns a new Specific, so SetTableActions and Execute must
        /// run after it or their values would be replaced. Each call rebuilds the Specific on the
        /// same Item. If CanExecute is false, the Item is returned as it stands.
        /// </summary>
        public Item GetControlToXML()
        {
            if (CanExecute())
            {
                SetDateBind();
                SetTableActions();
                Execute();
            }

            return _item;
        }

        protected virtual void SetDateBind()
        {
            var special = new Specific();
            special.Databind = new DatabindDescription();
            special.Databind.BindField = BindField;
            special.Databind.DatasourceId = "Header";
            special.Databind.Type = "Local";
            _item.Specyfic = special;
        }

        /// <summary>
        /// Each Action goes through GetAction in the order it was added; an empty list gives an
        /// empty array, not null.
        /// </summary>
        protected virtual void SetTableActions()
        {
            var actions = new List<ActionDescription>();
            foreach (var act in _listAction)
            {
                actions.Add(act.GetAction());
            }

            _item.Specyfic.Actions = actions.ToArray();
        }

        #region ICommad implementation

        public abstract bool CanExecute();
        public abstract void Execute();

        #endregion

        #endregion
    }
}
