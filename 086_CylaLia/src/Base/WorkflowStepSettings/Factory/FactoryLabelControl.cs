/*
 * Label control with type code 4; its stored text is written into the Specific's Title when the
 * item is built.
 */
#region

using CylaLia.WebAPI.Model.UI.AppDescription;

#endregion

namespace CylaLia.Base.WorkflowStepSettings.Factory
{
    public class FactoryLabelControl : FactoryControl
    {
        #region properties

        private string _text { get; set; }

        public string Text
        {
            get { return _text; }
        } 

        #endregion

        #region methods

        public FactoryLabelControl(string uidName) : base(uidName)
        {
            _text = "";
            _type = 4;
            FontColor = 0;
            BackgroundColor = "255;255;255";
        }

        /// <summary>
        /// The text is only stored here and reaches the item at the next GetControlToXML; a null
        /// text passes through as a null Title.
        /// </summary>
        public void SetText(string text)
        {
            _text = text;
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override void Execute()
        {
            _item.Specyfic.Title = _text;
        }

        #endregion
    }
}
