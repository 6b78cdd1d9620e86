/*
 * Wraps a SAPbouiCOM.Form, held by the base class as OriginalComObject, and forwards each property
 * get and set and each method call straight to the COM form, so values are read live rather than
 * cached. Construction fetches seven sub-objects of the form once. Each one is wrapped in its own
 * disposable wrapper that receives this form as its second argument, and each wrapper is
 * registered with the base through AddChildObject under a fixed key. Both constructors run
 * identical bodies and differ only in whether the form is looked up by id or passed in. SaveToHtml
 * hands the whole form to an HTML generator.
 */
using CylaLia.Core.UI.Disposable.Base;
using CylaLia.Core.UI.Disposable.DataSources;
using System;

namespace CylaLia.Core.UI.Disposable.Form
{
    /// <summary>
    /// Adds no state beyond the seven child wrappers; everything else is a pass-through to the COM
    /// form.
    /// </summary>
    public class DisposableForm : DisposableBase
    {
        #region Public Properties

        /// <summary>
        /// These seven properties return the instances built in the constructor, so repeated reads
        /// give the same wrapper object rather than a fresh COM fetch.
        /// </summary>
        public DisposableItems Items { get { return _items; } }
        public DisposableDataSources DataSources { get { return _dataSources; } }
        public DisposableMenus Menu { get { return _menu; } }
        public DisposableBusinessObject BusinessObject { get { return _businessObject; } }
        public DisposableDataBrowser DataBrowser { get { return _dataBrowser; } }
        public DisposableChooseFromLists ChooseFromLists { get { return _chooseFromLists; } }
        public DisposableFormSettings Settings { get { return _settings; } }

        public string ActiveItem
        {
            // Every property and method below casts OriginalComObject with as. If the base holds
            // something other than a SAPbouiCOM.Form, the cast yields null and the access throws
            // NullReferenceException rather than InvalidCastException.
            get { return (OriginalComObject as SAPbouiCOM.Form).ActiveItem; }
            set { (OriginalComObject as SAPbouiCOM.Form).ActiveItem = value; }
        }

        public Boolean AutoManaged
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).AutoManaged; }
            set { (OriginalComObject as SAPbouiCOM.Form).AutoManaged = value; }
        }

        /// <summary>
        /// Read-only here because no setter is exposed; the same holds for IsSystem, Modal,
        /// Selected, TypeCount, TypeEx, UDFFormUID and UniqueID.
        /// </summary>
        public SAPbouiCOM.BoFormBorderStyle BorderStyle
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).BorderStyle; }
        }

        public Int32 ClientHeight
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).ClientHeight; }
            set { (OriginalComObject as SAPbouiCOM.Form).ClientHeight = value; }
        }

        public Int32 ClientWidth
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).ClientWidth; }
            set { (OriginalComObject as SAPbouiCOM.Form).ClientWidth = value; }
        }

        public string DefButton
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).DefButton; }
            set { (OriginalComObject as SAPbouiCOM.Form).DefButton = value; }
        }

        public Int32 Height
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).Height; }
            set { (OriginalComObject as SAPbouiCOM.Form).Height = value; }
        }

        public Boolean IsSystem
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).IsSystem; }
        }

        public Int32 Left
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).Left; }
            set { (OriginalComObject as SAPbouiCOM.Form).Left = value; }
        }

        public Int32 MaxHeight
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).MaxHeight; }
            set { (OriginalComObject as SAPbouiCOM.Form).MaxHeight = value; }
        }

        public Int32 MaxWidth
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).MaxWidth; }
            set { (OriginalComObject as SAPbouiCOM.Form).MaxWidth = value; }
        }

        public Boolean Modal
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).Modal; }
        }

        /// <summary>
        /// The setter writes straight to the COM form, and this wrapper does no check against
        /// SupportedModes before doing so.
        /// </summary>
        public SAPbouiCOM.BoFormMode Mode
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).Mode; }
            set { (OriginalComObject as SAPbouiCOM.Form).Mode = value; }
        }

        public Int32 PaneLevel
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).PaneLevel; }
            set { (OriginalComObject as SAPbouiCOM.Form).PaneLevel = value; }
        }

        public string ReportType
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).ReportType; }
            set { (OriginalComObject as SAPbouiCOM.Form).ReportType = value; }
        }

        public Boolean Selected
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).Selected; }
        }

        public SAPbouiCOM.BoFormStateEnum State
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).State; }
            set { (OriginalComObject as SAPbouiCOM.Form).State = value; }
        }

        public Int32 SupportedModes
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).SupportedModes; }
            set { (OriginalComObject as SAPbouiCOM.Form).SupportedModes = value; }
        }

        public string Title
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).Title; }
            set { (OriginalComObject as SAPbouiCOM.Form).Title = value; }
        }

        public Int32 Top
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).Top; }
            set { (OriginalComObject as SAPbouiCOM.Form).Top = value; }
        }

        public Int32 TypeCount
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).TypeCount; }
        }

        public string TypeEx
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).TypeEx; }
        }

        public string UDFFormUID
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).UDFFormUID; }
        }

        public string UniqueID
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).UniqueID; }
        }

        public Boolean Visible
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).Visible; }
            set { (OriginalComObject as SAPbouiCOM.Form).Visible = value; }
        }

        public Boolean VisibleEx
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).VisibleEx; }
            set { (OriginalComObject as SAPbouiCOM.Form).VisibleEx = value; }
        }

        public Int32 Width
        {
            get { return (OriginalComObject as SAPbouiCOM.Form).Width; }
            set { (OriginalComObject as SAPbouiCOM.Form).Width = value; }
        }

        #endregion Public Properties

        #region Private Fields

        /// <summary>
        /// The fields start null and are assigned only in the constructors; no member here
        /// reassigns them afterwards.
        /// </summary>
        private DisposableItems _items = null;
        private DisposableDataSources _dataSources = null;
        private DisposableMenus _menu = null;
        private DisposableBusinessObject _businessObject = null;
        private DisposableDataBrowser _dataBrowser = null;
        private DisposableChooseFromLists _chooseFromLists = null;
        private DisposableFormSettings _settings = null;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// The form lookup runs in the base initializer, before the body, through
        /// ConnectionHolder.Application.Forms.Item(formId), so the connection must already hold an
        /// application. A failing lookup throws before any wrapper is built. Null is passed as the
        /// second base argument, whereas every child wrapper below receives this.
        /// </summary>
        public DisposableForm(string formId) : base(CylaLia.Core.Connection.ConnectionHolder.Application.Forms.Item(formId), null)
        {
            // Each sub-object is read from the COM form exactly once here, and the wrappers keep
            // these references for as long as this form wrapper lives.
            SAPbouiCOM.Items items = (OriginalComObject as SAPbouiCOM.Form).Items;
            SAPbouiCOM.DataSource dataSources = (OriginalComObject as SAPbouiCOM.Form).DataSources;
            SAPbouiCOM.Menus menu = (OriginalComObject as SAPbouiCOM.Form).Menu;
            SAPbouiCOM.BusinessObject businessObject = (OriginalComObject as SAPbouiCOM.Form).BusinessObject;
            SAPbouiCOM.DataBrowser dataBrowser = (OriginalComObject as SAPbouiCOM.Form).DataBrowser;
            SAPbouiCOM.ChooseFromListCollection chooseFromLists = (OriginalComObject as SAPbouiCOM.Form).ChooseFromLists;
            SAPbouiCOM.FormSettings settings = (OriginalComObject as SAPbouiCOM.Form).Settings;

            // All wrappers are created before any is registered, so if one wrapper constructor
            // throws, none has been added as a child yet.
            _items = new DisposableItems(items, this);
            _dataSources = new DisposableDataSources(dataSources, this);
            _menu = new DisposableMenus(menu, this);
            _businessObject = new DisposableBusinessObject(businessObject, this);
            _dataBrowser = new DisposableDataBrowser(dataBrowser, this);
            _chooseFromLists = new DisposableChooseFromLists(chooseFromLists, this);
            _settings = new DisposableFormSettings(settings, this);

            // Each child is registered under its own fixed key. The second constructor uses the
            // same keys in the same order, so both ways of building a form yield the same set of
            // children keyed the same way. Changing a key in only one constructor would make forms
            // differ by how they were created.
            AddChildObject("F93D16B4-C8DB-4318-A2A2-83D3D6834289", _items);
            AddChildObject("552DCD04-833E-479A-A673-BD8916B9A433", _dataSources);
            AddChildObject("F8FD3ACA-890B-43DA-B022-5F0EF1EFAB83", _menu);
            AddChildObject("D6C1F284-D10E-49C1-89C8-90D158D38DD9", _businessObject);
            AddChildObject("47CB9829-74A5-4CEC-9A46-6298C915AF11", _dataBrowser);
            AddChildObject("FE7CC1B2-E482-4D92-960C-92BD03F098E8", _chooseFromLists);
            AddChildObject("97F07253-E02F-45A7-BFE1-CD074F886961", _settings);
        }

        /// <summary>
        /// Takes an existing COM form directly and skips the lookup by id. The body matches the
        /// id-based constructor step for step, so a change to one must be copied to the other.
        /// </summary>
        public DisposableForm(SAPbouiCOM.Form form) : base(form, null)
        {
            SAPbouiCOM.Items items = (OriginalComObject as SAPbouiCOM.Form).Items;
            SAPbouiCOM.DataSource dataSources = (OriginalComObject as SAPbouiCOM.Form).DataSources;
            SAPbouiCOM.Menus menu = (OriginalComObject as SAPbouiCOM.Form).Menu;
            SAPbouiCOM.BusinessObject businessObject = (OriginalComObject as SAPbouiCOM.Form).BusinessObject;
            SAPbouiCOM.DataBrowser dataBrowser = (OriginalComObject as SAPbouiCOM.Form).DataBrowser;
            SAPbouiCOM.ChooseFromListCollection chooseFromLists = (OriginalComObject as SAPbouiCOM.Form).ChooseFromLists;
            SAPbouiCOM.FormSettings settings = (OriginalComObject as SAPbouiCOM.Form).Settings;

            _items = new DisposableItems(items, this);
            _dataSources = new DisposableDataSources(dataSources, this);
            _menu = new DisposableMenus(menu, this);
            _businessObject = new DisposableBusinessObject(businessObject, this);
            _dataBrowser = new DisposableDataBrowser(dataBrowser, this);
            _chooseFromLists = new DisposableChooseFromLists(chooseFromLists, this);
            _settings = new DisposableFormSettings(settings, this);

            AddChildObject("F93D16B4-C8DB-4318-A2A2-83D3D6834289", _items);
            AddChildObject("552DCD04-833E-479A-A673-BD8916B9A433", _dataSources);
            AddChildObject("F8FD3ACA-890B-43DA-B022-5F0EF1EFAB83", _menu);
            AddChildObject("D6C1F284-D10E-49C1-89C8-90D158D38DD9", _businessObject);
            AddChildObject("47CB9829-74A5-4CEC-9A46-6298C915AF11", _dataBrowser);
            AddChildObject("FE7CC1B2-E482-4D92-960C-92BD03F098E8", _chooseFromLists);
            AddChildObject("97F07253-E02F-45A7-BFE1-CD074F886961", _settings);
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Builds a new generator from the given path and name, with fileName defaulting to an
        /// empty string, plus three further empty strings. Generate must run before Save so the
        /// output holds this form's content. A fresh generator per call means nothing carries over
        /// between calls.
        /// </summary>
        public void SaveToHtml(string filePath, string fileName = "")
        {
            var generator = new DisposableHtmlGenerator(filePath, fileName, "", "", "");
            generator.Generate(this);
            generator.Save();
        }

        /// <summary>
        /// Forwards to the COM form only; the wrapper and its registered children are not disposed
        /// by this call.
        /// </summary>
        public void Close()
        {
            (OriginalComObject as SAPbouiCOM.Form).Close();
        }

        public void EnableFormatSearch()
        {
            (OriginalComObject as SAPbouiCOM.Form).EnableFormatSearch();
        }

        /// <summary>
        /// MenuUID and EnableFlag are passed unchanged; this wrapper keeps no record of which menus
        /// were toggled, so ResetMenuStatus below is the only counterpart offered.
        /// </summary>
        public void EnableMenu(string MenuUID, bool EnableFlag)
        {
            (OriginalComObject as SAPbouiCOM.Form).EnableMenu(MenuUID, EnableFlag);
        }

        /// <summary>
        /// The flag is passed unchanged, and this wrapper keeps no count of freeze calls, so
        /// pairing a true with a later false is up to the caller.
        /// </summary>
        public void Freeze(bool newVal)
        {
            (OriginalComObject as SAPbouiCOM.Form).Freeze(newVal);
        }

        /// <summary>
        /// Returns the COM form's XML string unchanged; the local variable adds nothing beyond a
        /// name.
        /// </summary>
        public string GetAsXML()
        {
            string _retValue = (OriginalComObject as SAPbouiCOM.Form).GetAsXML();
            return _retValue;
        }

        public void ResetMenuStatus()
        {
            (OriginalComObject as SAPbouiCOM.Form).ResetMenuStatus();
        }

        /// <summary>
        /// Width comes first and height second, passed through in that order with no bounds check
        /// against MaxWidth or MaxHeight here.
        /// </summary>
        public void Resize(int lWidth, int lHeight)
        {
            (OriginalComObject as SAPbouiCOM.Form).Resize(lWidth, lHeight);
        }

        public void Select()
        {
            (OriginalComObject as SAPbouiCOM.Form).Select();
        }

        /// <summary>
        /// Forwards only; nothing in this wrapper needs refreshing afterwards, because every
        /// property reads the COM form live.
        /// </summary>
        public void Update()
        {
            (OriginalComObject as SAPbouiCOM.Form).Update();
        }

        #endregion Public Methods
    }
}
