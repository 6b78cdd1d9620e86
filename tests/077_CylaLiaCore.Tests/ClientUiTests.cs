/*
 * Runs the add-on's UI layer against the shared client company. A form is loaded from XML through
 * an initializer, and a register routes its item events to a handler. A menu is removed and added
 * again through its disposable wrapper. Right-click and progress-bar before-events are cancelled
 * once and then let through, which checks that no cancel state carries over. Other tests load a
 * translated menu, convert a 12-hour time using the company's time format, and serialize an event
 * message. The test handlers turn a public Cancel flag into SetBubbleEvent(false), and the tests
 * read that back as the out bubble value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using CylaLia.Core.UI.Attributes;
using CylaLia.Core.UI.Disposable.Base;
using CylaLia.Core.UI.Disposable.Form;
using CylaLia.Core.UI.Events;
using CylaLia.Core.UI.Events.Registers;
using CylaLia.Core.UI.Forms;
using CylaLia.Core.UI.Menu;
using CylaLia.Core.UI.PipeEvents;
using CylaLia.Core.UI.Tools;
using SAPbouiCOM;
using Xunit;

namespace CylaLia.Core.Tests
{
    [Collection("client")]
    public class ClientUiTests
    {
        /// <summary>
        /// The form type CT_TST_FORM matches the form type named in the EnableEvent attributes of
        /// TestFormEvents and TestFormRightClick. The form holds an edit text "Code" and an OK
        /// button with uid "1", which the tests read and click.
        /// </summary>
        private const string FormXml = "<Application><forms><action type=\"add\"><form appformnumber=\"CT_TST_FORM\" FormType=\"CT_TST_FORM\" type=\"0\" BorderStyle=\"0\" uid=\"CT_TST_FORM\" title=\"Test form\" visible=\"1\" width=\"300\" height=\"200\" client_width=\"290\" client_height=\"170\">"
            + "<items><action type=\"add\">"
            + "<item uid=\"Code\" type=\"16\" left=\"10\" top=\"10\" width=\"100\" height=\"14\"/>"
            + "<item uid=\"1\" type=\"4\" left=\"10\" top=\"150\" width=\"65\" height=\"19\"><specific caption=\"OK\"/></item>"
            + "</action></items></form></action></forms></Application>";

        private readonly ClientCompany client;

        public ClientUiTests(ClientCompany client)
        {
            this.client = client;
            // The fixture is shared by the whole "client" collection, and DI tests switch
            // ConnectionHolder to DI, so each test puts it back in UIDI mode before it runs.
            client.Use();
        }

        [Fact]
        public void FormInitializerOpensAFormAndItsHandlerGetsTheItemEvent()
        {
            var handler = new TestFormEvents();
            // The register wraps the handler for the application's item events. It is detached in
            // finally so that later tests in the shared application don't fire this handler.
            var register = new ApplicationItemEventRegister(new List<IApplicationItemEvent> { handler }, client.Application);
            client.Application.ItemEvent += register.EventHandler;
            try
            {
                Form form = new TestFormInitializer(client.Application).LoadForm(FormXml);

                Assert.Equal("CT_TST_FORM", form.TypeEx);
                Assert.True(form.Visible);
                // The value "opened" shows that LoadForm ran the initializer's InitializeForm on
                // the new form.
                Assert.Equal("opened", ((EditText)form.Items.Item("Code").Specific).Value);

                form.Items.Item("1").Click();

                // The click must produce exactly one entry, built by OnItemPressedAfter as
                // "formUID:itemUID".
                Assert.Equal(new[] { form.UniqueID + ":1" }, handler.Pressed);
            }
            finally
            {
                client.Application.ItemEvent -= register.EventHandler;
            }
        }

        [Fact]
        public void MenuRemovedThroughItsWrapperIsReleasedAndCanBeAddedAgain()
        {
            var menus = new DisposableMenus(client.Application.Menus, null);
            var package = new MenuCreationParams { UniqueID = "CT_TST_MENU", String = "Test", Type = BoMenuType.mt_STRING };
            menus.AddEx(package);

            menus.RemoveEx("CT_TST_MENU");
            // After RemoveEx, the release info must list this menu item as released.
            Assert.Contains(DisposableBase.GetReleaseInfo(), r => r.Type == DisposableType.MenuItem && r.Id == "CT_TST_MENU" && r.IsReleased);
            // Adding the same parameters again must succeed after the removal, and Item must
            // return this new wrapper rather than the released one.
            var again = menus.AddEx(package);

            Assert.Same(again, menus.Item("CT_TST_MENU"));
            // The menu is removed again so it isn't left in the shared application for other
            // tests.
            menus.RemoveEx("CT_TST_MENU");
        }

        [Fact]
        public void RightClickCancelledOnceDoesNotCancelTheNextOne()
        {
            Form form = new TestFormInitializer(client.Application).LoadForm(FormXml);
            var handler = new TestFormRightClick { Cancel = true };
            var register = new ApplictionRightClickEventRegister(new List<IApplicationRightClickEvent> { handler });
            var info = new ContextMenuInfo { FormUID = form.UniqueID, ItemUID = "Code", BeforeAction = true };

            // The same context-menu info is sent twice. The first call, with Cancel set, must
            // report false; the second, after Cancel is cleared, must report true.
            register.application_RightClickEvent(ref info, out bool first);
            handler.Cancel = false;
            register.application_RightClickEvent(ref info, out bool second);

            Assert.False(first);
            Assert.True(second);
        }

        [Fact]
        public void ProgressBarEventCancelledOnceByItsBeforeHandlerIsStoppedAndTheNextOneIsNot()
        {
            var handler = new TestProgressBar(client.Application) { Cancel = true };
            var pbEvent = new ProgressBarEvent { EventType = BoProgressBarEventTypes.pbet_ProgressBarCreated, BeforeAction = true };

            // Mirrors the right-click test: the created-before callback cancels while Cancel is
            // true, and the second call with the same event must bubble again.
            handler.EventHandler(ref pbEvent, out bool first);
            handler.Cancel = false;
            handler.EventHandler(ref pbEvent, out bool second);

            Assert.False(first);
            Assert.True(second);
        }

        [Fact]
        public void TranslatedMenuWithoutTheInitialDataCreatorOrLicenceEntryIsLoaded()
        {
            var localData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // The menu and icon code create these folders (with MONO_IOMAP the backslash makes CylaLia/ProcessForce).
            var createdFolders = new[] { Path.Combine(localData, "ProcessForce"), Path.Combine(localData, "CylaLia"), Path.Combine(localData, @"CylaLia\ProcessForce") }.Where(f => !Directory.Exists(f)).ToList();
            // The temporary file serves both as the menu XML and as the target of the translation
            // entry below.
            var menuFile = Path.GetTempFileName();
            File.WriteAllText(menuFile, "<Application><Menus><action type=\"add\">"
                + "<Menu Checked=\"0\" Enabled=\"1\" FatherUID=\"43520\" Position=\"1\" String=\"Test\" Type=\"2\" UniqueID=\"CT_TST_MENU\"/>"
                + "</action></Menus></Application>");
            var translations = CoreConfiguration.Translations.TranslationPathInvoker;
            // The translations source is static configuration. It is swapped for a document that
            // maps CT_TST_MENU to the menu file and is restored in finally.
            CoreConfiguration.Translations.TranslationPathInvoker = type => new MemoryStream(System.Text.Encoding.UTF8.GetBytes(
                "<translations><from uid=\"CT_TST_MENU\" file=\"" + menuFile + "\"/></translations>"));
            try
            {
                // Passing means only that constructing the MenuManager throws nothing.
                Assert.Null(Record.Exception(() => new MenuManager(menuFile, client.Application, "CT_TST_MENU")));
            }
            finally
            {
                CoreConfiguration.Translations.TranslationPathInvoker = translations;
                // The icon files are not here; the error this leaves is dropped.
                CylaLia.Core.Exceptions.ExceptionHandler.GetErrors(true);
                File.Delete(menuFile);
                // Only folders that did not exist before the test are removed, so existing user
                // data stays.
                foreach (var folder in createdFolders.Where(Directory.Exists))
                    Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TwelveHourTimeWithASpaceBeforeThePmMarkerStaysInTheAfternoon()
        {
            // TimeFormat '1' puts the company in 12-hour time. It is reset to '0' in finally
            // because the database is shared.
            client.Database.Sql("UPDATE \"OADM\" SET \"TimeFormat\" = '1'");
            try
            {
                // "5:30 PM" with a space must come back as "5:30PM" and not be read as a morning
                // time or flagged as an error.
                Assert.Equal("5:30PM", DateAndTimeConversionsToolClass.ConvertAndValidateTimeEntryForSAPFormat("5:30 PM", out bool error));
                Assert.False(error);
            }
            finally
            {
                client.Database.Sql("UPDATE \"OADM\" SET \"TimeFormat\" = '0'");
            }
        }

        [Fact]
        public void EventMessageReadsTheFormParametersAndRefusesOtherTypes()
        {
            var stream = new MemoryStream();
            // A message whose parameters are all strings round-trips, so FormUID reads back as
            // "F_1".
            new Message { EventType = "FormLoaded", Parameters = new Dictionary<string, object> { { "FormTypeEx", "139" }, { "FormUID", "F_1" } } }.Serialize(stream);
            stream.Position = 0;
            Assert.Equal("F_1", Message.Deserialize(stream).Parameters["FormUID"]);

            stream = new MemoryStream();
            // A parameter holding a List<string> makes Deserialize throw SerializationException.
            new Message { EventType = "FormLoaded", Parameters = new Dictionary<string, object> { { "Lines", new List<string> { "1" } } } }.Serialize(stream);
            stream.Position = 0;
            Assert.Throws<SerializationException>(() => Message.Deserialize(stream));
        }
    }

    /// <summary>The add-on's initializer of its test form: fills the code field when the form opens.</summary>
    public class TestFormInitializer : AbstractFormInitializer
    {
        public TestFormInitializer(Application application) : base(application)
        {
        }

        /// <summary>
        /// Fills "Code" so the first test can see that the form went through this initializer.
        /// </summary>
        public override void InitializeForm(Form form)
        {
            ((EditText)form.Items.Item("Code").Specific).Value = "opened";
        }
    }

    /// <summary>The add-on's item events of the test form.</summary>
    [EnableEvent("CT_TST_FORM")]
    public class TestFormEvents : ApplicationItemEvent
    {
        /// <summary>
        /// Collects one "formUID:itemUID" entry per pressed item, in order.
        /// </summary>
        public readonly List<string> Pressed = new List<string>();

        public override bool HandleEvent(ref PItemEvent itemEvent)
        {
            return true;
        }

        public override void OnItemPressedAfter(string FormUID, ref PItemEvent itemEvent)
        {
            Pressed.Add(FormUID + ":" + itemEvent.ItemUID);
        }
    }

    /// <summary>The add-on's progress bar handler: cancels a created progress bar while asked to.</summary>
    public class TestProgressBar : ApplicationProgressBarEvent
    {
        /// <summary>
        /// Read on each created-before callback. Tests flip it between calls to check that a cancel
        /// doesn't carry over.
        /// </summary>
        public bool Cancel;

        public TestProgressBar(Application application) : base(application)
        {
        }

        public override void OnProgressBarCreatedBefore(ref ProgressBarEvent progressBarEvent, bool BubbleEvent)
        {
            // Clearing the bubble flag is what makes EventHandler report false through its out
            // argument.
            if (Cancel)
                SetBubbleEvent(false);
        }

        /// <summary>
        /// The released and stopped callbacks, and all the after callbacks, do nothing because the
        /// tests only raise a created-before event.
        /// </summary>
        public override void OnProgressBarReleasedBefore(ref ProgressBarEvent progressBarEvent, bool BubbleEvent) { }

        public override void OnProgressBarStoppedBefore(ref ProgressBarEvent progressBarEvent, bool BubbleEvent) { }

        public override void OnProgressBarCreatedAfter(ref ProgressBarEvent progressBarEvent, bool BubbleEvent) { }

        public override void OnProgressBarReleasedAfter(ref ProgressBarEvent progressBarEvent, bool BubbleEvent) { }

        public override void OnProgressBarStoppedAfter(ref ProgressBarEvent progressBarEvent, bool BubbleEvent) { }
    }

    /// <summary>The add-on's right-click handler of the test form: cancels the click while asked to.</summary>
    [EnableEvent("CT_TST_FORM")]
    public class TestFormRightClick : ApplicationRightClickEvent
    {
        /// <summary>
        /// Read on each right-click-before callback, so clearing it lets the next click through.
        /// </summary>
        public bool Cancel;

        public override void OnRightClickBefore(ref PContextMenuInfo eventInfo, bool BubbleEvent, string formTypeEx)
        {
            // Same cancel path as the progress-bar handler: the register then reports false for
            // this click.
            if (Cancel)
                SetBubbleEvent(false);
        }

        public override void OnRightClickAfter(ref PContextMenuInfo eventInfo, bool BubbleEvent, string formTypeEx)
        {
        }
    }
}
