/*
 * Combo box control bound to a remote source. When the item is built it replaces the base local
 * databinding with one pointing at DateBindURL, showing DisplayMember as a visible column and
 * ValueMember as a hidden one. The type code is 2, or in the second constructor it is chosen from
 * an item count.
 */
#region

using CylaLia.WebAPI.Model.UI.AppDescription;

#endregion

namespace CylaLia.Base.WorkflowStepSettings.Factory
{
    public class FactoryCTCombo : FactoryControl
    {
        #region properties

        public int RowHeight { get; set; }
        public string DateBindURL { get; set; }
        public string ValueMember { get; set; }
        public string DisplayMember { get; set; }

        #endregion

        #region Methods

        #region ctor

        public FactoryCTCombo(string uidName) : base(uidName)
        {
            _type = 2;
            FontColor = 0;
        }
        /// <summary>
        /// A count of 5 gives type 2 and a count of 9 gives 17, the same code FactoryCTComboPicker
        /// sets; 8 is the largest count that keeps 2.
        /// </summary>
        public FactoryCTCombo(string uidName, int count) : base(uidName)
        {
            _type = count <= 8 ? 2 : 17;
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
        /// Overrides without calling the base, so the Local databind is never built for this
        /// control; an unset RowHeight stays 0 and unset string properties pass on as null.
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
