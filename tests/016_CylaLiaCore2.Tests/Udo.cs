using System.Collections.Generic;
using System.IO;
using System.Text;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.Core2.Translations;

namespace CylaLia.Core2.Tests.Udo
{
    /// <summary>A master-data UDO as an add-on declares it for DI.Setup: table and object CYL_COLOR.</summary>
    [TableInstall]
    public class ColorTable : UDOManager
    {
        public ColorTable(IDIConnection connection) : base(connection) { }

        protected override IUDOTable CreateUDOTable()
        {
            var shade = new UDOTableField();
            shade.SetName("Shade");
            shade.SetDescription("Shade");
            shade.SetType(BoFieldTypes.db_Alpha);
            shade.SetEditSize(20);
            var level = new UDOTableField();
            level.SetName("Level");
            level.SetDescription("Level");
            level.SetType(BoFieldTypes.db_Numeric);
            level.SetEditSize(11);
            level.DefaultValue = "0";
            var code = new UDOFindColumn();
            code.SetColumnAlias("Code");
            code.SetColumnDescription("Code");
            // Code is the only find column of this master-data object.
            return new UDOTable(new List<IUDOField> { shade, level }, new List<IUDOFindColumn> { code }, "CYL_COLOR", "Colors", BoUTBTableType.bott_MasterData)
            {
                RegisteredUDOName = "CYL_COLOR",
                RegisteredUDOCode = "CYL_COLOR",
                CanDelete = BoYesNoEnum.tYES,
                CanFind = BoYesNoEnum.tYES,
            };
        }

        protected override void SetChildTables() { }
    }

    /// <summary>The bean of that UDO, written as the add-ons write theirs.</summary>
    public class Color : UDOBean
    {
        public Color()
        {
            // The child maps are left empty, matching the empty SetChildTables.
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            UDOCode = "CYL_COLOR";
            TableName = "CYL_COLOR";
        }

        /// <summary>
        /// FieldDictionary is keyed by column name. Declared fields carry the U_ prefix, so Shade
        /// becomes U_Shade.
        /// </summary>
        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }

        public string Name { get { return FieldDictionary["Name"].Value; } set { FieldDictionary["Name"].Value = value; } }

        public string U_Shade { get { return FieldDictionary["U_Shade"].Value; } set { FieldDictionary["U_Shade"].Value = value; } }

        public int U_Level { get { return FieldDictionary["U_Level"].Value; } set { FieldDictionary["U_Level"].Value = value; } }
    }

    /// <summary>A document UDO (keyed by DocEntry) with one field: table and object CYL_NOTE.</summary>
    [TableInstall]
    public class NoteTable : UDOManager
    {
        public NoteTable(IDIConnection connection) : base(connection) { }

        protected override IUDOTable CreateUDOTable()
        {
            var text = new UDOTableField();
            text.SetName("Text");
            text.SetDescription("Text");
            text.SetType(BoFieldTypes.db_Alpha);
            text.SetEditSize(20);
            var entry = new UDOFindColumn();
            // A document object is found by DocEntry rather than Code.
            entry.SetColumnAlias("DocEntry");
            entry.SetColumnDescription("DocEntry");
            return new UDOTable(new List<IUDOField> { text }, new List<IUDOFindColumn> { entry }, "CYL_NOTE", "Notes", BoUTBTableType.bott_Document)
            {
                RegisteredUDOName = "CYL_NOTE",
                RegisteredUDOCode = "CYL_NOTE",
                CanDelete = BoYesNoEnum.tYES,
                CanFind = BoYesNoEnum.tYES,
            };
        }

        protected override void SetChildTables() { }
    }

    /// <summary>The bean of that document UDO.</summary>
    public class Note : UDOBean
    {
        public Note()
        {
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            UDOCode = "CYL_NOTE";
            TableName = "CYL_NOTE";
            // This marks the bean as a document. The test reads it and updates it by DocEntry.
            DocumentType = UDOTypes.Document;
        }

        public int DocEntry { get { return FieldDictionary["DocEntry"].Value; } set { FieldDictionary["DocEntry"].Value = value; } }

        public int Series { get { return FieldDictionary["Series"].Value; } set { FieldDictionary["Series"].Value = value; } }

        public string U_Text { get { return FieldDictionary["U_Text"].Value; } set { FieldDictionary["U_Text"].Value = value; } }
    }

    /// <summary>The add-on's library as Core2 knows it: its objects, database version and messages.</summary>
    public class TestLibrary : CoreInfo
    {
        /// <summary>
        /// The 1.0 passed here and GetCurrentDBVersion's 1.0 are the same value.
        /// </summary>
        public TestLibrary() : base("Core2Tests", "1.0.0.0", 1.0)
        {
            // A new stream is made on each call, so every lookup reads from the start. The lang
            // value ln_English matches the language the company connects with.
            TranslationInvoker = type => new MemoryStream(Encoding.UTF8.GetBytes(
                "<messageTranslations><Message id=\"CYL_Hello\"><translation lang=\"Default\">Hello {0}</translation>" +
                "<translation lang=\"ln_English\">Good day, {0}</translation></Message></messageTranslations>"));
        }

        /// <summary>
        /// This returns null for any type but the two that ImplementObject accepts.
        /// </summary>
        public override object CreateObject(string Token, string ObjectType) => ObjectType == "CYL_COLOR" ? CoreManager.GetUDO<Color>(Token) : ObjectType == "CYL_NOTE" ? (object)CoreManager.GetUDO<Note>(Token) : null;

        public override bool ImplementObject(string ObjectType) => ObjectType == "CYL_COLOR" || ObjectType == "CYL_NOTE";

        public override double GetCurrentDBVersion(string Token) => 1.0;
    }
}

namespace CylaLia.Core2.Tests.Tasks
{
    /// <summary>A user table whose object carries a permission entry with one document entry below it.</summary>
    public class TaskTable : UDOManager
    {
        public TaskTable(IDIConnection connection) : base(connection) { }

        /// <summary>
        /// TaskTable has no [TableInstall]. It declares authorizations but no find columns and no
        /// registered object name.
        /// </summary>
        protected override IUDOTable CreateUDOTable()
        {
            var title = new UDOTableField();
            title.SetName("Title");
            title.SetDescription("Title");
            title.SetType(BoFieldTypes.db_Alpha);
            title.SetEditSize(30);
            // The last argument names the parent entry, CYL_TASK, which the test expects as
            // Father.
            var entry = new DocumentAuthorizationInfo("CYL_TASK_D", "Task documents", "CYL_TASK", BoUPTOptions.bou_FullNone, 1, "CYL_TASK");
            return new UDOTable(new List<IUDOField> { title }, new List<IUDOFindColumn>(), "CYL_TASK", "Tasks", BoUTBTableType.bott_MasterData)
            {
                Authorizations = new AuthorizationUDO("CYL_TASK", "Tasks", BoUPTOptions.bou_FullNone, new List<DocumentAuthorizationInfo> { entry }),
            };
        }

        protected override void SetChildTables() { }
    }
}

namespace CylaLia.Core2.Tests.Sizes
{
    /// <summary>A no-object user table with one field, installed by DI.Setup from this namespace.</summary>
    [TableInstall]
    public class SizeTable : UDOManager
    {
        public SizeTable(IDIConnection connection) : base(connection) { }

        protected override IUDOTable CreateUDOTable()
        {
            var width = new UDOTableField();
            width.SetName("Width");
            width.SetDescription("Width");
            width.SetType(BoFieldTypes.db_Numeric);
            width.SetEditSize(11);
            return new UDOTable(new List<IUDOField> { width }, new List<IUDOFindColumn>(), "CYL_SIZE", "Sizes", BoUTBTableType.bott_MasterData)
            {
                RegisteredUDOName = "CYL_SIZE",
                RegisteredUDOCode = "CYL_SIZE",
            };
        }

        protected override void SetChildTables() { }
    }
}
