// Stand-in for the SAP Business One client's user. When the connection string names "UserInput=Console", the client
// reads the user's actions from its standard input, one a line, performs each as the client does (raising the
// add-on's events) and writes what the client shows to standard output, each line beginning "client: ":
//   open <form type> [<item uid>:<item type>]… [<table>.<field>=<value>]…   opens a form of that type with those
//        items of the client's own and one data source row, the record its first field names read from the company
//        database; the add-on gets its load, then its activation
//   menus <menu uid>          lists the entries under the menu: "client: menu <uid> \"<caption>\" enabled|disabled"
//   menu <menu uid>           chooses the menu
//   add|update <object type>  adds or updates the active form's document (the form data event, before and after;
//                             an update writes the fields items are bound to back to the record)
//   choose <item uid> <value> chooses the value in the active form's combo box
//   items                     lists the active form's items: "client: item <uid> <type> <caption or value>" (a grid:
//                             "<n> rows <column captions>")
// after each action "client: done <action>". Status bar texts and message boxes show as "client: status <type> <text>"
// and "client: message <text>".
using System;
using System.Linq;
using System.Threading;

namespace SAPbouiCOM
{
    public partial class Application
    {
        private static bool userInput;

        internal static void Show(string line)
        {
            if (!userInput) return;
            lock (typeof(Application)) Console.Out.WriteLine("client: " + line);
            Console.Out.Flush();
        }

        internal void StartUserInput()
        {
            if (!Settings.TryGetValue("UserInput", out var input) || input != "Console") return;
            userInput = true;
            new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    try { Perform(line.Trim()); }
                    catch (Exception ex) { Show("error " + ex.Message); }
                    Show("done " + line.Trim());
                }
            }) { IsBackground = true, Name = "client user" }.Start();
        }

        private void Perform(string action)
        {
            var words = action.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            switch (words[0])
            {
                case "open":
                    var form = Forms.Open(words[1], words[1] + "_" + Guid.NewGuid().ToString("N").Substring(0, 6), f =>
                    {
                        foreach (var word in words.Skip(2))
                        {
                            int colon = word.IndexOf(':'), dot = word.IndexOf('.'), eq = word.IndexOf('=');
                            if (colon > 0)
                                f.Items.Add(word.Substring(0, colon), (BoFormItemTypes)int.Parse(word.Substring(colon + 1)));
                            else if (dot > 0 && eq > dot)
                            {
                                string table = word.Substring(0, dot);
                                var source = f.DataSources.DBDataSources.Cast<DBDataSource>().FirstOrDefault(s => s.TableName == table)
                                    ?? f.DataSources.DBDataSources.Add(table);
                                if (source.Size == 0) { source.InsertRecord(0); source.Key = word.Substring(dot + 1, eq - dot - 1); }
                                source.SetValue(word.Substring(dot + 1, eq - dot - 1), 0, word.Substring(eq + 1));
                            }
                        }
                        foreach (DBDataSource source in f.DataSources.DBDataSources) source.Read(Company);
                    });
                    form.Raise(BoEventTypes.et_FORM_ACTIVATE, "");
                    break;
                case "menus":
                    foreach (MenuItem item in Menus.Item(words[1]).SubMenus)
                        Show("menu " + item.UID + " \"" + item.String + "\" " + (item.Enabled ? "enabled" : "disabled"));
                    break;
                case "menu":
                    Menus.Item(words[1]).Activate();
                    break;
                case "add":
                case "update":
                    var active = Forms.ActiveForm;
                    var type = words[0] == "add" ? BoEventTypes.et_FORM_DATA_ADD : BoEventTypes.et_FORM_DATA_UPDATE;
                    if (!RaiseFormDataEvent(NewBusinessObjectInfo(active, type, words[1], true))) break;
                    if (type == BoEventTypes.et_FORM_DATA_UPDATE)
                        foreach (DBDataSource source in active.DataSources.DBDataSources) source.Write(Company);
                    RaiseFormDataEvent(NewBusinessObjectInfo(active, type, words[1], false));
                    break;
                case "choose":
                    object combo = Forms.ActiveForm.Items.Item(words[1]).Specific;
                    ((ComboBox)combo).Select(words[2]);
                    Forms.ActiveForm.Raise(BoEventTypes.et_COMBO_SELECT, words[1]);
                    break;
                case "items":
                    foreach (Item item in Forms.ActiveForm.Items)
                    {
                        object specific = item.Specific;
                        string text = specific is StaticText s ? s.Caption : specific is ComboBox c ? c.Value
                            : specific is EditText e ? e.Value
                            : specific is Grid g && g.DataTable != null ? g.Rows.Count + " rows " + string.Join(" ", g.Columns.List.Select(col => col.TitleObject.Caption)) : "";
                        Show("item " + item.UniqueID + " " + item.Type + " " + text);
                    }
                    break;
                default:
                    throw new ArgumentException("unknown action " + words[0]);
            }
        }

        private static BusinessObjectInfo NewBusinessObjectInfo(Form form, BoEventTypes type, string objectType, bool before)
        {
            return new BusinessObjectInfo
            {
                EventType = type, BeforeAction = before, ActionSuccess = !before, FormTypeEx = form.TypeEx,
                FormUID = form.UniqueID, Type = objectType
            };
        }

        internal bool RaiseFormDataEvent(BusinessObjectInfo pVal)
        {
            bool bubble = true;
            if (FormDataEvent != null)
                foreach (_IApplicationEvents_FormDataEventEventHandler h in FormDataEvent.GetInvocationList())
                {
                    h(ref pVal, out bool b);
                    bubble &= b;
                }
            return bubble;
        }
    }
}
