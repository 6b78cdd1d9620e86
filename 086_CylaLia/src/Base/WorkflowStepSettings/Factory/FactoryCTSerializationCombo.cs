/*
 * Remote-bound combo with type code 17. It is built like FactoryCTCombo but does not derive from
 * it, and it also passes UrlContent to the databinding. When the item is built it swaps the base
 * local binding for a remote one on DateBindURL and declares two columns.
 */
#region

using CylaLia.WebAPI.Model.UI.AppDescription;

#endregion

namespace CylaLia.Base.WorkflowStepSettings.Factory
{
    public class FactoryCTSerializationCombo : FactoryControl
    {
        #region properties

        public int RowHeight { get; set; }
        public string DateBindURL { get; set; }
        public string ValueMember { get; set; }
        public string DisplayMember { get; set; }
        public string UrlContent { get; set; }

        #endregion

        #region Methods

        #region ctor

        public FactoryCTSerializationCombo(string uidName) : base(uidName)
        {
            _type = 17;
            FontColor = 0;
        }

        #endregion

        #region icommand implementation

        public override bool CanExecute()
        {
            return true;
        }

        public override void Execute()
        {
            
        }

        #endregion

        /// <summary>
        /// Replaces the Specific made by the base entirely. Because GetControlToXML calls this
        /// before SetTableActions and Execute, the actions are attached to this new object.
        /// DisplayMember becomes the visible column and ValueMember a hidden one, both with the
        /// same bounds string. An unset UrlContent stays null.
        /// </summary>
        protected override void SetDateBind()
        {
            var special = new Specific();
            special.RowHeight = RowHeight;
            special.Databind = new DatabindDescription();
            special.Databind.DatasourceId = "Header";
            special.Databind.Type = "remote";
            special.Databind.BindField = BindField;
            special.Databind.DisplayMember = DisplayMember;
            special.Databind.Url = DateBindURL;
            special.Databind.UrlContent = UrlContent;
            special.Databind.ValueMember = ValueMember;
            special.Databind.DisplayColumns = new[]
            {
                new DisplayColumn
                {
                    Alias = DisplayMember,
                    ColumnType = 0,
                    Visible = true,
                    Bounds = "0,0,-1,30"
                },
                new DisplayColumn
                {
                    Alias = ValueMember,
                    ColumnType = 0,
                    Visible = false,
                    Bounds = "0,0,-1,30"
                }
            };
            _item.Specyfic = special;
        }

        #endregion
    }
}
