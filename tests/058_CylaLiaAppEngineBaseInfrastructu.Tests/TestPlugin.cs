using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Text;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Jobs;
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Translations;
using CylaLia.AppEngine.EventBus;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2;
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO;
using CylaLia.Core2.DI.Setup.UDO.Model;
using StructureMap;
using Message = CylaLia.AppEngine.EventBus.Message;

namespace CylaLia.AppEngine.Host.Tests.Plugin
{
    /// <summary>
    /// A plug-in written as the plug-ins are (this test assembly, with its manifest in the test's plug-in folder):
    /// a Core2 UDO installed by its setup, its OData controller and serializer, and one job of each kind.
    /// </summary>
    public class Initializer : PluginInitializer
    {
        /// <summary>
        /// Each call builds a new stream, so every reader starts at position zero. The two
        /// placeholders in the NotFoundException text are filled by whoever formats the message.
        /// </summary>
        public override TranslationStreamDelegate[] TranslationStreamDelegate => new TranslationStreamDelegate[]
        {
            () => new MemoryStream(Encoding.UTF8.GetBytes("<messageTranslations><Message id=\"NotFoundException\">" +
                "<translation lang=\"Default\">No {0} {1}</translation></Message></messageTranslations>"))
        };

        /// <summary>
        /// ColorLibrary is what answers CreateObject and ImplementObject for CYL_COLOR, so it goes
        /// to CoreManager before the plug-in initializes.
        /// </summary>
        public override void BeforeInitialize() => CoreManager.InitializeLibrary(new ColorLibrary());
    }

    public class Setup : PluginSetup
    {
        public override Version Version => new Version(1, 0, 0, 0);

        public override bool CheckUpdate(Version currentVersion) => currentVersion == null || currentVersion < Version;

        public override Version Update(string token)
        {
            var ns = typeof(ColorTable).Namespace;
            // All five namespace arguments are the same one, the namespace this file's types are
            // declared in.
            var setup = new CylaLia.Core2.DI.Setup.UDO.Setup(token, new List<ICustomField>(), false, typeof(ColorTable).Assembly, ns, ns, ns, ns, ns);
            setup.BaseLibInformation = new ColorLibrary();
            // Having nothing to change still counts as done, so the same Version comes back as
            // after a successful update.
            if (!setup.IsUpdateRequiredNew(true)) return Version;
            var result = setup.Update();
            // A failed update throws, so no version is returned for a table that was not set up.
            if (!result.Success) throw new InvalidOperationException(result.ToString());
            return Version;
        }
    }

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
            var code = new UDOFindColumn();
            code.SetColumnAlias("Code");
            code.SetColumnDescription("Code");
            // The table is master data, found by Code. Its one user field is Shade, alphanumeric
            // with an edit size of 20.
            return new UDOTable(new List<IUDOField> { shade }, new List<IUDOFindColumn> { code }, "CYL_COLOR", "Colors", BoUTBTableType.bott_MasterData)
            {
                // CYL_COLOR must stay the same here, in Color, in ColorLibrary and in
                // ColorsController's ObjectType.
                RegisteredUDOName = "CYL_COLOR",
                RegisteredUDOCode = "CYL_COLOR",
                CanDelete = BoYesNoEnum.tYES,
                CanFind = BoYesNoEnum.tYES,
            };
        }

        /// <summary>
        /// There are no child tables, which is why Color starts with empty Childs.
        /// </summary>
        protected override void SetChildTables() { }
    }

    public class Color : UDOBean
    {
        public Color()
        {
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            UDOCode = "CYL_COLOR";
            TableName = "CYL_COLOR";
        }

        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }

        public string Name { get { return FieldDictionary["Name"].Value; } set { FieldDictionary["Name"].Value = value; } }

        public string U_Shade { get { return FieldDictionary["U_Shade"].Value; } set { FieldDictionary["U_Shade"].Value = value; } }

        /// <summary>Adds the color unless it is there.</summary>
        public static void Ensure(string token, string code, string shade)
        {
            var color = CoreManager.GetUDO<Color>(token);
            // A result of 0 means the key was found and nothing is added. Any other result is
            // taken as absent.
            if (color.GetByKey(code) == 0) return;
            // The add uses a fresh UDO, not the one GetByKey filled.
            color = CoreManager.GetUDO<Color>(token);
            color.Code = code;
            // The code doubles as the name.
            color.Name = code;
            color.U_Shade = shade;
            // Add reports failure with a non-zero result; the UDO's ErrorDescription becomes the
            // exception text.
            if (color.Add() != 0) throw new InvalidOperationException(color.ErrorDescription);
        }
    }

    public class ColorLibrary : CoreInfo
    {
        public ColorLibrary() : base("AppEngineTests", "1.0.0.0", 1.0)
        {
            TranslationInvoker = type => new MemoryStream(Encoding.UTF8.GetBytes("<messageTranslations></messageTranslations>"));
        }

        /// <summary>
        /// Only CYL_COLOR is created here; any other object type gives null.
        /// </summary>
        public override object CreateObject(string Token, string ObjectType) => ObjectType == "CYL_COLOR" ? CoreManager.GetUDO<Color>(Token) : null;

        public override bool ImplementObject(string ObjectType) => ObjectType == "CYL_COLOR";

        /// <summary>
        /// The database version is fixed at 1.0, the same as the library version passed to the
        /// base.
        /// </summary>
        public override double GetCurrentDBVersion(string Token) => 1.0;
    }

    public class ColorModel : AppEngineUdo
    {
        [Key]
        public string Code { get; set; }
        public string Name { get; set; }
        public string U_Shade { get; set; }
    }

    public class ColorSerializer : UdoBeanSerializer<ColorModel, Color>
    {
        public override ColorModel ToModel(Color udo) => new ColorModel { Code = udo.Code, Name = udo.Name, U_Shade = udo.U_Shade };

        /// <summary>
        /// A new color is filled the same way as an update, so properties left null on the model
        /// stay unset.
        /// </summary>
        public override Color FillNew(Color udo, ColorModel model) => Update(udo, model);

        public override Color Update(Color udo, ColorModel model)
        {
            // Null means the model leaves the property alone; an empty string still overwrites it.
            if (model.Code != null) udo.Code = model.Code;
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_Shade != null) udo.U_Shade = model.U_Shade;
            return udo;
        }
    }

    public class ColorsController : AppEngineCore2ODataBatchController<ColorModel, Color, string>
    {
        /// <summary>
        /// The SQL table name carries the @ that the object type lacks.
        /// </summary>
        protected override string TableName => "@CYL_COLOR";
        protected override string KeyName => "Code";
        protected override string ObjectType => "CYL_COLOR";
    }

    /// <summary>The ProcessForce company of the caller's session (Session.GetCompany).</summary>
    public class ProcessForceController : AppEngineSecureController
    {
        [System.Web.Http.HttpGet, System.Web.Http.Route("Company")]
        public System.Web.Http.IHttpActionResult Company()
        {
            var company = Session.GetCompany<CylaLia.ProcessForce.API.IProcessForceCompany>();
            return Ok(new { company.Token, company.IsConnected });
        }
    }

    [RecurringJob(JobId = "Stamp", CronExpression = "*/1 * * * * *", Description = "Adds the color STAMP")]
    public class StampJob : SecureJob
    {
        public StampJob(Session session, IContainer container) : base(session, container) { }

        public override void Call() => Color.Ensure(Session.Token, "STAMP", "Grey");
    }

    /// <summary>Switched off for the test's company.</summary>
    [RecurringJob(JobId = "Quiet", CronExpression = "*/1 * * * * *", Description = "Adds the color QUIET")]
    public class QuietJob : SecureJob
    {
        public QuietJob(Session session, IContainer container) : base(session, container) { }

        public override void Call() => Color.Ensure(Session.Token, "QUIET", "Grey");
    }

    [EventBusJob(JobId = "ColorEvent", Description = "Adds the color a message names", ContentType = "CYL_COLOR", ActionType = "A")]
    public class ColorEventJob : EventBusSecureJob
    {
        public ColorEventJob(Session session, IContainer container, Message message) : base(session, container, message) { }

        /// <summary>
        /// The message body is the color code, and the shade is always Blue.
        /// </summary>
        public override void Call() => Color.Ensure(Session.Token, Message.Body, "Blue");
    }
}
