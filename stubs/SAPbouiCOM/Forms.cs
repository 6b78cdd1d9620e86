// Stand-in for the SAP Business One client's UI API (SAPbouiCOM): forms and what they hold (items, data
// sources, menus). A form keeps its items and data sources; clicking or pressing an item raises the
// item event through the application, before and after, as the client does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SAPbouiCOM
{
    public class FormCreationParams : StandIn
    {
        public string UniqueID { get; set; }
        public string FormType { get; set; }
    }

    public class MenuCreationParams : StandIn
    {
        public bool Checked { get; set; }
        public bool Enabled { get; set; } = true;
        public string Image { get; set; }
        public int Position { get; set; } = -1;
        public string String { get; set; }
        public BoMenuType Type { get; set; }
        public string UniqueID { get; set; }
    }

    public class ChooseFromListCreationParams : StandIn
    {
    }

    public interface IDataBrowser
    {
        string BrowseBy { get; set; }
    }

    public class DataBrowser : StandIn, IDataBrowser
    {
        public string BrowseBy { get; set; }
    }

    public class Forms : StandIn, IEnumerable
    {
        private readonly Application _application;
        private readonly List<Form> _forms = new List<Form>();
        private int _nextUid = 1;

        internal Forms(Application application) { _application = application; }

        public int Count => _forms.Count;

        public Form ActiveForm
        {
            get
            {
                var form = _forms.LastOrDefault(f => f.Selected) ?? _forms.LastOrDefault();
                if (form == null) throw new System.Runtime.InteropServices.COMException("No active form", -7020);
                return form;
            }
        }

        public Form Item(object Index)
        {
            Form form = Index is string uid ? _forms.FirstOrDefault(f => f.UniqueID == uid)
                : Convert.ToInt32(Index) < _forms.Count ? _forms[Convert.ToInt32(Index)] : null;
            if (form == null) throw new System.Runtime.InteropServices.COMException("Invalid Form", -7020);
            return form;
        }

        public Form AddEx(FormCreationParams creationPackage)
        {
            string type = creationPackage.FormType ?? "";
            return Open(type, string.IsNullOrEmpty(creationPackage.UniqueID) ? type + "_" + _nextUid++ : creationPackage.UniqueID);
        }

        public Form GetFormByTypeAndCount(int Type, int Count)
        {
            var form = _forms.FirstOrDefault(f => f.TypeEx == Type.ToString() && f.TypeCount == Count);
            if (form == null) throw new System.Runtime.InteropServices.COMException("Form - Not found", -7020);
            return form;
        }

        public IEnumerator GetEnumerator() { return _forms.ToList().GetEnumerator(); }

        /// <summary>Opens a form of the type (the client's own forms get their items and data by setup): the load
        /// event goes to the add-on, then the form is shown.</summary>
        internal Form Open(string type, string uid, Action<Form> setup = null)
        {
            if (_forms.Any(f => f.UniqueID == uid))
                throw new System.Runtime.InteropServices.COMException("Form - Already exists  [66000-11]", -7020);
            var form = new Form(_application, uid, type, _forms.Count(f => f.TypeEx == type) + 1);
            _forms.ForEach(f => f.Selected = false);
            _forms.Add(form);
            form.Selected = true;
            setup?.Invoke(form);
            form.Raise(BoEventTypes.et_FORM_LOAD, "");
            return form;
        }

        internal void Remove(Form form) { _forms.Remove(form); }
    }

    public partial class Form : StandIn
    {
        private readonly Application _application;

        internal Form(Application application, string uid, string type, int typeCount)
        {
            _application = application;
            UniqueID = uid;
            TypeEx = type;
            TypeCount = typeCount;
            int.TryParse(type, out int t);
            Type = t;
            Items = new Items(this);
            DataSources = new DataSources();
            DataSources.DataTables.Application = application;
            Menu = new Menus(application, null);
            Visible = true;
            Mode = BoFormMode.fm_OK_MODE;
        }

        internal Application Application => _application;

        public string UniqueID { get; }
        public string TypeEx { get; }
        public int Type { get; }
        public int TypeCount { get; }
        public Items Items { get; }
        public DataSources DataSources { get; }
        public Menus Menu { get; }
        public BusinessObject BusinessObject { get; } = new BusinessObject();
        public ChooseFromListCollection ChooseFromLists { get; } = new ChooseFromListCollection();
        public DataBrowser DataBrowser { get; } = new DataBrowser();
        public FormSettings Settings { get; } = new FormSettings();
        public string ActiveItem { get; set; }
        public bool AutoManaged { get; set; }
        public BoFormBorderStyle BorderStyle { get; set; }
        public int ClientHeight { get; set; }
        public int ClientWidth { get; set; }
        public string DefButton { get; set; }
        public int Height { get; set; }
        public bool IsSystem { get; set; }
        public int Left { get; set; }
        public int MaxHeight { get; set; }
        public int MaxWidth { get; set; }
        public bool Modal { get; set; }
        public BoFormMode Mode { get; set; }
        public int PaneLevel { get; set; }
        public string ReportType { get; set; }
        public bool Selected { get; set; }
        public BoFormStateEnum State { get; set; }
        public int SupportedModes { get; set; }
        public string Title { get; set; }
        public int Top { get; set; }
        public string UDFFormUID { get; set; }
        public bool Visible { get; set; }
        public bool VisibleEx { get; set; }
        public int Width { get; set; }

        public void Close()
        {
            if (!Raise(BoEventTypes.et_FORM_CLOSE, "")) return;
            _application.Forms.Remove(this);
            Raise(BoEventTypes.et_FORM_UNLOAD, "");
        }

        public void Select() { foreach (Form f in _application.Forms) f.Selected = f == this; }
        /// <summary>
        /// Does nothing here, where the client stops redrawing the form until Freeze(false).
        /// </summary>
        public void Freeze(bool newVal) { }
        public void Update() { }
        public void Refresh() { }
        public void Resize(int lWidth, int lHeight) { Width += lWidth; Height += lHeight; }
        public void EnableFormatSearch() { }
        public void ResetMenuStatus() { }
        /// <summary>
        /// Ignored here, where the client enables or disables that menu while the form is active.
        /// </summary>
        public void EnableMenu(string MenuUID, bool EnableFlag) { }
        /// <summary>
        /// Throws here, where SAP Business One returns the form's XML.
        /// </summary>
        public string GetAsXML() { throw NotOffered("GetAsXML"); }

        /// <summary>Sends one item event of this form to the add-on, before and then (if not stopped) after.</summary>
        internal bool Raise(BoEventTypes type, string itemUID, string colUID = "", int row = -1)
        {
            var before = NewEvent(type, itemUID, colUID, row, true);
            if (!_application.RaiseItemEvent(UniqueID, before)) return false;
            _application.RaiseItemEvent(UniqueID, NewEvent(type, itemUID, colUID, row, false));
            return true;
        }

        private ItemEvent NewEvent(BoEventTypes type, string itemUID, string colUID, int row, bool before)
        {
            return new ItemEvent
            {
                EventType = type, BeforeAction = before, ActionSuccess = !before, FormUID = UniqueID, FormTypeEx = TypeEx,
                FormType = Type, FormTypeCount = TypeCount, FormMode = (int)Mode, ItemUID = itemUID, ColUID = colUID, Row = row,
            };
        }
    }

    public class Items : StandIn, IEnumerable
    {
        private readonly Form _form;
        private readonly List<Item> _items = new List<Item>();

        internal Items(Form form) { _form = form; }

        public int Count => _items.Count;

        public Item Add(string UniqueID, BoFormItemTypes Type)
        {
            if (_items.Any(i => i.UniqueID == UniqueID))
                throw new System.Runtime.InteropServices.COMException("Item - Already exists  [66000-11]", -7020);
            var item = new Item(_form, UniqueID, Type);
            _items.Add(item);
            return item;
        }

        public Item Item(object Index)
        {
            Item item = Index is string uid ? _items.FirstOrDefault(i => i.UniqueID == uid)
                : Convert.ToInt32(Index) < _items.Count ? _items[Convert.ToInt32(Index)] : null;
            if (item == null) throw new System.Runtime.InteropServices.COMException("Item - Invalid item", -7020);
            return item;
        }

        public IEnumerator GetEnumerator() { return _items.ToList().GetEnumerator(); }
    }

    public partial class Item : StandIn
    {
        private readonly Form _form;

        internal Item(Form form, string uid, BoFormItemTypes type)
        {
            _form = form;
            UniqueID = uid;
            Type = type;
            Visible = true;
            Enabled = true;
            Specific = CreateSpecific(type);
        }

        private object CreateSpecific(BoFormItemTypes type)
        {
            switch (type)
            {
                case BoFormItemTypes.it_EDIT:
                case BoFormItemTypes.it_EXTEDIT: return new EditText { DataBind = new DataBind { Item = this }, Item = this };
                case BoFormItemTypes.it_BUTTON: return new Button { Item = this };
                case BoFormItemTypes.it_STATIC: return new StaticText { Item = this };
                case BoFormItemTypes.it_COMBO_BOX: return new ComboBox { DataBind = new DataBind { Item = this }, ValidValues = new ValidValues(), Item = this };
                case BoFormItemTypes.it_CHECK_BOX: return new CheckBox { DataBind = new DataBind { Item = this } };
                case BoFormItemTypes.it_FOLDER: return new Folder { DataBind = new DataBind { Item = this } };
                case BoFormItemTypes.it_OPTION_BUTTON: return new OptionBtn { DataBind = new DataBind { Item = this } };
                case BoFormItemTypes.it_LINKED_BUTTON: return new LinkedButton();
                case BoFormItemTypes.it_PICTURE: return new PictureBox { DataBind = new DataBind { Item = this } };
                case BoFormItemTypes.it_MATRIX: return new Matrix();
                case BoFormItemTypes.it_GRID: return new Grid();
                case BoFormItemTypes.it_BUTTON_COMBO: return new ButtonCombo { DataBind = new DataBind { Item = this }, ValidValues = new ValidValues() };
                case BoFormItemTypes.it_ACTIVE_X: return new ActiveX();
            }
            // Other item types get a null Specific here, where the client gives every item its
            // control object.
            return null;
        }

        public string UniqueID { get; }
        public BoFormItemTypes Type { get; }
        public dynamic Specific { get; }
        internal Form Form => _form;
        public bool AffectsFormMode { get; set; }
        public int BackColor { get; set; }
        public string Description { get; set; }
        public bool DisplayDesc { get; set; }
        public bool Enabled { get; set; }
        public int FontSize { get; set; }
        public int ForeColor { get; set; }
        public int FromPane { get; set; }
        public int Height { get; set; }
        public int Left { get; set; }
        public string LinkTo { get; set; }
        public bool RightJustified { get; set; }
        public int TextStyle { get; set; }
        public int ToPane { get; set; }
        public int Top { get; set; }
        public bool Visible { get; set; }
        public int Width { get; set; }

        private readonly Dictionary<(BoAutoManagedAttr, int), BoModeVisualBehavior> _autoManaged = new Dictionary<(BoAutoManagedAttr, int), BoModeVisualBehavior>();

        /// <summary>A click: the click event, then for a button the item-pressed event.</summary>
        public void Click(BoCellClickType ClickType = BoCellClickType.ct_Regular)
        {
            _form.Select();
            if (!_form.Raise(ClickType == BoCellClickType.ct_Double ? BoEventTypes.et_DOUBLE_CLICK : BoEventTypes.et_CLICK, UniqueID)) return;
            if (Type == BoFormItemTypes.it_BUTTON || Type == BoFormItemTypes.it_CHECK_BOX || Type == BoFormItemTypes.it_OPTION_BUTTON || Type == BoFormItemTypes.it_FOLDER)
                _form.Raise(BoEventTypes.et_ITEM_PRESSED, UniqueID);
        }

        public BoModeVisualBehavior GetAutoManagedAttribute(BoAutoManagedAttr AttrType, BoAutoFormMode Mode)
        {
            return _autoManaged.TryGetValue((AttrType, (int)Mode), out var b) ? b : BoModeVisualBehavior.mvb_Default;
        }

        public void SetAutoManagedAttribute(BoAutoManagedAttr AttrType, int ModeMask, BoModeVisualBehavior Behavior)
        {
            _autoManaged[(AttrType, ModeMask)] = Behavior;
        }

        public void Refresh() { }
        public void Update() { }
    }

    public class DataSource : StandIn
    {
        public DBDataSources DBDataSources { get; } = new DBDataSources();
        public DataTables DataTables { get; set; } = new DataTables();
        public UserDataSources UserDataSources { get; } = new UserDataSources();
    }

    public class DBDataSources : StandIn, IEnumerable
    {
        private readonly List<DBDataSource> _sources = new List<DBDataSource>();
        public int Count => _sources.Count;
        public DBDataSource Add(string TableName)
        {
            var ds = new DBDataSource(TableName);
            _sources.Add(ds);
            return ds;
        }
        public DBDataSource Item(object index)
        {
            var ds = index is string name ? _sources.FirstOrDefault(s => s.TableName == name) : _sources.ElementAtOrDefault(Convert.ToInt32(index));
            if (ds == null) throw new System.Runtime.InteropServices.COMException("DataSource - Not found", -7020);
            return ds;
        }
        public IEnumerator GetEnumerator() { return _sources.ToList().GetEnumerator(); }
    }

    /// <summary>Rows of one table as the form holds them: values by field name and record number.</summary>
    public partial class DBDataSource : StandIn
    {
        private readonly List<Dictionary<string, string>> _rows = new List<Dictionary<string, string>>();

        internal DBDataSource(string tableName) { TableName = tableName; Fields = new Fields(); }

        public string TableName { get; }
        public Fields Fields { get; }
        public int Offset { get; set; }
        public int Size => _rows.Count;

        public void Clear() { _rows.Clear(); }
        public void InsertRecord(int Position) { _rows.Insert(Math.Min(Math.Max(Position, 0), _rows.Count), new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)); }
        public void RemoveRecord(int RecordNumber) { _rows.RemoveAt(RecordNumber); }
        public string GetValue(object Index, int RecordNumber) { return _rows[RecordNumber].TryGetValue(Index.ToString(), out var v) ? v : ""; }
        public void SetValue(object Index, int RecordNumber, string newVal) { _rows[RecordNumber][Index.ToString()] = newVal; }
        /// <summary>
        /// Throws here, where SAP Business One fills the rows from the database by the conditions.
        /// </summary>
        public void Query(Conditions Conds = null) { throw NotOffered("Query"); }

        /// <summary>The field naming the form's record, and the fields the form's items are bound to.</summary>
        internal string Key;
        internal readonly HashSet<string> Bound = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Reads the form's record by its key from the company database (a table it lacks or no such record: the row stays as given).</summary>
        internal void Read(Company company)
        {
            var db = Database(company);
            if (Key == null || !db.TableExists(TableName)) return;
            var rows = SAPbobsCOM.Records.Select(db, TableName, Key, GetValue(Key, 0)).Rows;
            if (rows.Count > 0)
                foreach (System.Data.DataColumn c in rows[0].Table.Columns) SetValue(c.ColumnName, 0, Convert.ToString(rows[0][c], System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>Writes the bound fields back to the form's record.</summary>
        internal void Write(Company company)
        {
            if (Key == null || Bound.Count == 0) return;
            var values = Bound.Concat(new[] { Key }).Distinct(StringComparer.OrdinalIgnoreCase).ToDictionary(f => f, f => (object)GetValue(f, 0));
            SAPbobsCOM.Records.Update(Database(company), TableName, values, Key);
        }

        private static SAPbobsCOM.CompanyDatabase Database(Company company)
        {
            object di = company.GetDICompany();
            return ((SAPbobsCOM.Company)di).Database;
        }
    }

    public class UserDataSources : StandIn
    {
        private readonly List<UserDataSource> _sources = new List<UserDataSource>();
        public int Count => _sources.Count;
        public UserDataSource Add(string UID, BoDataType DataType, int Length = 254)
        {
            var ds = new UserDataSource { UID = UID, DataType = DataType, Length = Length, ValueEx = "" };
            _sources.Add(ds);
            return ds;
        }
        public UserDataSource Item(object index)
        {
            var ds = index is string uid ? _sources.FirstOrDefault(s => s.UID == uid) : _sources.ElementAtOrDefault(Convert.ToInt32(index));
            if (ds == null) throw new System.Runtime.InteropServices.COMException("DataSource - Not found", -7020);
            return ds;
        }
    }

    public class UserDataSource : StandIn
    {
        public BoDataType DataType { get; set; }
        public int Length { get; set; }
        public string UID { get; set; }
        public string ValueEx { get; set; }
        public string Value { get => ValueEx; set => ValueEx = value; }
    }

    public class Menus : StandIn, IEnumerable
    {
        private readonly Application _application;
        private readonly List<MenuItem> _items = new List<MenuItem>();
        internal Menus(Application application, MenuItem parent) { _application = application; }

        public int Count => _items.Count;

        private MenuItem Find(string uid)
        {
            foreach (var item in _items)
            {
                if (item.UID == uid) return item;
                var sub = item.SubMenus.Find(uid);
                if (sub != null) return sub;
            }
            return null;
        }

        public bool Exists(string MenuUID) { return Find(MenuUID) != null; }

        public MenuItem Item(object Index)
        {
            MenuItem item = Index is string uid ? Find(uid) : _items.ElementAtOrDefault(Convert.ToInt32(Index));
            if (item == null)
            {
                // The client's own menus are all there: one not added by an add-on is created on first use.
                if (!(Index is string id)) throw new System.Runtime.InteropServices.COMException("Menu - Not found", -7020);
                item = new MenuItem(_application, id, BoMenuType.mt_STRING, id);
                _items.Add(item);
            }
            return item;
        }

        public MenuItem AddEx(MenuCreationParams CreationPackage)
        {
            if (Exists(CreationPackage.UniqueID))
                throw new System.Runtime.InteropServices.COMException("Menu - Already exists", -7020);
            var item = new MenuItem(_application, CreationPackage.UniqueID, CreationPackage.Type, CreationPackage.String)
            { Checked = CreationPackage.Checked, Enabled = CreationPackage.Enabled, Image = CreationPackage.Image };
            if (CreationPackage.Position < 0 || CreationPackage.Position > _items.Count) _items.Add(item);
            else _items.Insert(CreationPackage.Position, item);
            return item;
        }

        public MenuItem Add(string UniqueID, string String, BoMenuType Type, int Position)
        {
            return AddEx(new MenuCreationParams { UniqueID = UniqueID, String = String, Type = Type, Position = Position });
        }

        public void RemoveEx(string MenuUID)
        {
            if (_items.RemoveAll(i => i.UID == MenuUID) == 0)
                foreach (var item in _items) if (item.SubMenus.Exists(MenuUID)) item.SubMenus.RemoveEx(MenuUID);
        }

        public void Remove(MenuItem item) { RemoveEx(item.UID); }

        public string GetAsXML() { throw NotOffered("GetAsXML"); }

        public IEnumerator GetEnumerator() { return _items.ToList().GetEnumerator(); }
    }

    public class MenuItem : StandIn
    {
        private readonly Application _application;

        internal MenuItem(Application application, string uid, BoMenuType type, string text)
        {
            _application = application;
            UID = uid;
            Type = type;
            String = text;
            Enabled = true;
            SubMenus = new Menus(application, this);
        }

        public string UID { get; }
        public BoMenuType Type { get; }
        public Menus SubMenus { get; }
        public bool Checked { get; set; }
        public bool Enabled { get; set; }
        public string Image { get; set; }
        public string String { get; set; }

        /// <summary>Choosing the menu: the menu event goes to the add-on, before and after.</summary>
        public void Activate()
        {
            if (_application.RaiseMenuEvent(new MenuEvent { MenuUID = UID, BeforeAction = true }))
                _application.RaiseMenuEvent(new MenuEvent { MenuUID = UID, BeforeAction = false });
        }
    }
}
