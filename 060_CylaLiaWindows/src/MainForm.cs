using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CylaLia.Controls.UIElements;
using CylaLia.NewWebAPI;
using CylaLia.Scanner;
using CylaLia.Scanner.USBKeyboardEmulation;
using CylaLia.Tools.Desktop.Tools;
using CylaLia.WebAPI.Client.Actions;
using CylaLia.WebAPI.Model.UI.AppDescription;
using NewWebAPIClients.Actions;
using NewWebAPIClients.Factory;
using OpenNETCF.IoC;
using OpenNETCF.IoC.UI;

namespace CylaLia.Windows
{
    /// <summary>
    /// The client's shell: the start form of the application description (the main menu) shown in
    /// the workspace "WS:MainWorkspace", where the workflows' steps are shown after it; a progress
    /// bar service at the bottom; the keyboard-wedge scanner (BarcodeScanner service) fed by the
    /// form's key presses; and the keyboard shortcuts of the steps. Reload() builds the main menu
    /// again from a new application description (after a login as another user or database).
    /// </summary>
    public class MainForm : Form
    {
        private readonly Panel _mainPanel = new Panel { Dock = DockStyle.Fill };
        private readonly Panel _workspacePanel = new Panel { Dock = DockStyle.Fill };
        private readonly Workspace _workspace = new Workspace { Name = Constants.MainWorkspace, Dock = DockStyle.Fill };
        private readonly ProgressBar _progressBar = new ProgressBar { Dock = DockStyle.Bottom, Height = 8, Style = ProgressBarStyle.Marquee, Visible = false };
        private CTSmartPart _startView;

        public MainForm()
        {
            // The smart parts sit four levels below the form (part, workspace, panel, panel, form),
            // which is how the reload of Program finds the form from the workspace's active part.
            _workspacePanel.Controls.Add(_workspace);
            _mainPanel.Controls.Add(_workspacePanel);
            _mainPanel.Controls.Add(_progressBar);
            Controls.Add(_mainPanel);
            StartPosition = FormStartPosition.Manual;
            Location = Screen.PrimaryScreen.Bounds.Location;

            RootWorkItem.Services.Remove<ProgressBar>();
            RootWorkItem.Services.Add<ProgressBar>(_progressBar);
            RootWorkItem.Services.GetOrCreate<KeyboardShortcutService>();

            var scanner = new USBKeyboardEmulation(ScannerConfig.Manager.GetPrefix(), ScannerConfig.Manager.GetSufix());
            KeyPreview = true;
            KeyPress += scanner.KeyPress;
            RootWorkItem.Services.Remove<BarcodeScanner>();
            RootWorkItem.Services.Add<BarcodeScanner>(scanner);

            ShowStartForm();
        }

        public void Reload()
        {
            if (_startView != null)
            {
                _workspace.Close(_startView);
                _startView.Dispose();
            }
            ShowStartForm();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            var shortcuts = RootWorkItem.Services.Get<KeyboardShortcutService>();
            if (shortcuts != null && shortcuts.HandleShourtcut((int)e.KeyCode))
                e.Handled = true;
            base.OnKeyDown(e);
        }

        /// <summary>
        /// The first form marked Startup (else the first form) of the application description,
        /// its items made by the ControlFactory; a click on an item runs its actions through the
        /// ActionsService (a workflow from the server, settings, log out, quit, PDC).
        /// </summary>
        private void ShowStartForm()
        {
            var app = RootWorkItem.Items.Get<CT_Application>("App:description");
            var form = app.Forms.FirstOrDefault(f => f.Startup) ?? app.Forms.First();
            Text = form.Title;
            ClientSize = new Size((int)(form.Width * app.WidthFactor), (int)(form.Height * app.HeightFactor) + _progressBar.Height);

            _startView = new CTSmartPart { Name = form.Uid, BackColor = Color.White };
            // Added in reverse, as the steps' views are, so docked items follow the description's order.
            foreach (var item in Enumerable.Reverse(form.Items ?? new Item[0]))
            {
                var control = ControlFactory.CreateControl(item);
                if (control == null)
                    continue;
                var actions = item.Specyfic == null ? null : item.Specyfic.Actions;
                if (actions != null && actions.Length > 0)
                {
                    control.Click += (s, e) =>
                    {
                        var service = RootWorkItem.Services.GetOrCreate<ActionsService>();
                        foreach (var action in actions)
                            service.HandleAction(action);
                    };
                }
                _startView.Controls.Add(control);
            }
            _workspace.Show(_startView);
        }
    }
}
