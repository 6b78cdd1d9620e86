/*
 * A MahApps Metro dialog that checks an employee's login and password and then stores the RFID tag
 * ID held by the RFID model through the app engine client. WaitForButtonPressAsync wires button
 * and key handlers to a TaskCompletionSource. A click on the affirmative button runs TryConnect,
 * which queries the OHEM table, compares the password, makes sure no employee already holds the
 * tag and then writes it. Each failure in TryConnect sets Message, whose change callback starts or
 * restarts a 15-second DispatcherTimer that clears it again. The returned task yields the employee
 * info on success and null on cancel.
 */
using CylaLia.PDC.UI.Resources.Translations;
using MahApps.Metro;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Threading;
using System.Windows.Threading;

namespace CylaLia.PDC.UI.Dialogs
{
    public partial class RFIDAssignmentDialog : BaseMetroDialog
    {
        /// <summary>
        /// Registered without a default, so Employees stays null until a caller sets it.
        /// </summary>
        public static readonly DependencyProperty EmployeesProperty = DependencyProperty.Register(nameof(Employees), typeof(List<Data.Model.EmplInfo>), typeof(RFIDAssignmentDialog), new PropertyMetadata());

        /// <summary>
        /// TryConnect only checks that this is non-null; the login query itself filters on EmplID.
        /// </summary>
        public static readonly DependencyProperty SelectedEmplProperty = DependencyProperty.Register(nameof(SelectedEmpl), typeof(Data.Model.EmplInfo), typeof(RFIDAssignmentDialog), new PropertyMetadata());
        /// <summary>
        /// Defaults to an empty string, and every change goes through MessacheChanged, which arms
        /// the auto-clear timer.
        /// </summary>
        public static readonly DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(string), typeof(RFIDAssignmentDialog), new PropertyMetadata(string.Empty, MessacheChanged));
        /// <summary>
        /// Holds the login value that TryConnect matches against the U_PDC_LOGIN column.
        /// </summary>
        public static readonly DependencyProperty EmplIDProperty = DependencyProperty.Register("EmplID", typeof(string), typeof(RFIDAssignmentDialog), new PropertyMetadata(string.Empty));

        public RFIDAssignmentDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Created on the first non-empty Message and reused after that.
        /// </summary>
        internal DispatcherTimer timer;

        public RFIDAssignmentDialog(MetroWindow parentWindow) : this(parentWindow, null) { }

        public RFIDAssignmentDialog(MetroWindow parentWindow, MetroDialogSettings settings) : base(parentWindow, settings)
        {
            // The dictionary is merged before InitializeComponent so the markup can resolve keys
            // from it while it loads.
            ResourceDictionary res = new ResourceDictionary();
            res.Source = new Uri("../UI/Resources/BaseControlDictionary.xaml", UriKind.RelativeOrAbsolute);
            Resources.MergedDictionaries.Add(res);
            InitializeComponent();
        }

        public List<Data.Model.EmplInfo> Employees
        {
            get { return (List<Data.Model.EmplInfo>)GetValue(EmployeesProperty); }
            set { SetValue(EmployeesProperty, value); }
        }

        public Data.Model.EmplInfo SelectedEmpl
        {
            get { return (Data.Model.EmplInfo)GetValue(SelectedEmplProperty); }
            set { SetValue(SelectedEmplProperty, value); }
        }

        public override Task<object> WaitForButtonPressAsync()
        {
            // Focus is deferred through the dispatcher so the dialog's own KeyDown handler can
            // receive Escape.
            Dispatcher.BeginInvoke(new Action(() => this.Focus()));
            var tcs = new TaskCompletionSource<object>();

            // The handlers start as null locals so the cleanup lambda captures the variables and
            // removes whatever delegates are assigned to them below.
            RoutedEventHandler negativeHandler = null;
            KeyEventHandler negativeKeyHandler = null;

            RoutedEventHandler affirmativeHandler = null;
            KeyEventHandler affirmativeKeyHandler = null;

            KeyEventHandler escapeKeyHandler = null;


            Action cleanUpHandlers = null;

            // Detaches all five handlers so that once the task is complete, further clicks or keys
            // no longer reach it.
            cleanUpHandlers = () =>
            {
                this.KeyDown -= escapeKeyHandler;
                this.PART_NegativeButton.Click -= negativeHandler;
                this.PART_AffirmativeButton.Click -= affirmativeHandler;
                this.PART_NegativeButton.KeyDown -= negativeKeyHandler;
                this.PART_AffirmativeButton.KeyDown -= affirmativeKeyHandler;
            };


            escapeKeyHandler = (sender, e) =>
            {
                if (e.Key == Key.Escape)
                {
                    cleanUpHandlers();
                    tcs.TrySetResult(null);
                }
            };

            negativeKeyHandler = (sender, e) =>
            {
                if (e.Key == Key.Return)
                {
                    cleanUpHandlers();
                    tcs.TrySetResult(null);
                }
            };

            // Pressing Return while the affirmative button has focus completes the task with null,
            // as cancel does; only a click runs TryConnect.
            affirmativeKeyHandler = (sender, e) =>
            {
                if (e.Key == Key.Return)
                {
                    cleanUpHandlers();
                    tcs.TrySetResult(null);
                }
            };


            negativeHandler = (sender, e) =>
            {
                    cleanUpHandlers();
                    tcs.TrySetResult(null);
                    e.Handled = true;
            };

            // When TryConnect fails, the handlers stay attached and the task stays pending, so the
            // user can correct the input, read the Message and click again.
            affirmativeHandler = (sender, e) =>
            {
                Data.Model.EmplInfo result;
                if ((result = TryConnect()) == null)
                {
                    e.Handled = false;
                    return;
                }

                cleanUpHandlers();
                tcs.TrySetResult(result);
                e.Handled = true;
            };

            PART_NegativeButton.KeyDown += negativeKeyHandler;
            PART_AffirmativeButton.KeyDown += affirmativeKeyHandler;
            this.KeyDown += escapeKeyHandler;
            PART_NegativeButton.Click += negativeHandler;
            PART_AffirmativeButton.Click += affirmativeHandler;

            // The task completes only from one of the handlers above.
            return tcs.Task;
        }

        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        /// <summary>
        /// An empty value returns at once. Timer_Tick sets Message to empty, so this check also
        /// keeps the reset from re-arming the timer.
        /// </summary>
        private static void MessacheChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue.ToString() == string.Empty)
            {
                return;
            }
            RFIDAssignmentDialog picker = d as RFIDAssignmentDialog;
            if (picker.timer == null)
            {
                picker.timer = new DispatcherTimer();
                picker.timer.Interval = TimeSpan.FromSeconds(15);
                picker.timer.Tick += picker.Timer_Tick;
                picker.timer.Start();
            }
            else
            {
                // Stopping and starting again restarts the countdown. For example, a message set
                // at 0 s and another set at 10 s is cleared at 25 s, not at 15 s.
                if (picker.timer.IsEnabled)
                {
                    picker.timer.Stop();
                }
                picker.timer.Start();
            }
            return;
        }
                
        /// <summary>
        /// Clears the message and stops, so the timer fires once for each message.
        /// </summary>
        internal void Timer_Tick(object sender, EventArgs e)
        {
            Message = String.Empty;
            timer.Stop();
        }

        /// <summary>
        /// Returns the employee info on success. On each failure it sets Message to a translated
        /// text and returns null: no selection, unknown login, password mismatch, or a tag already
        /// in use.
        /// </summary>
        private Data.Model.EmplInfo TryConnect()
        {
            if (SelectedEmpl != null)
            {
                // Single quotes in EmplID are doubled inside the N'' literal, and only rows with
                // Active = 'Y' match. Result blocks until the query returns, and only the first
                // row is read.
                var result = Data.Model.BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($@"SELECT
                                                                                                ""U_PDC_PASS"",""firstName"",""lastName"",""empID""
                                                                                           FROM
                                                                                                ""OHEM""
                                                                                           WHERE
                                                                                                ""U_PDC_LOGIN"" = N'{EmplID?.Replace("'", "''")}'
                                                                                           AND
                                                                                                ""Active"" = 'Y'").Result;

                if (result.Count == 0)
                {
                    Message = Translations.UserNameNotFound;
                    return null;
                }
                else
                {
                    // string.Equals compares the stored U_PDC_PASS with the PasswordBox text
                    // ordinally, so case and every character must match.
                    if (((string)result.First.U_PDC_PASS.Value).Equals(Pwd.Password))
                    {
                        // These values are copied out now because result is reassigned by the tag
                        // query below.
                        dynamic EmplId = result.First.empID.Value;
                        dynamic FirstName = result.First.firstName.Value;
                        dynamic LastName = result.First.lastName.Value;

                        // The tag to assign comes from the shared RFID model, not from this
                        // dialog.
                        string rfid = Data.Model.BaseModel.RFIDModel.AssignId;

                         // Looks for any employee row that already stores this tag; one match is
                         // enough to reject it.
                         result = Data.Model.BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($@"SELECT
                                                                                                ""empID"" 
                                                                                           FROM 
                                                                                                ""OHEM""
                                                                                           WHERE 
                                                                                                ""U_PDC_RFID_UID"" = N'{rfid?.Replace("'", "''")}'").Result;
                        if(result.Count == 0)
                        {
                            // The update is sent with BaseModel.EmployeeID and the tag, and the
                            // call waits synchronously for the reply.
                            CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.RFIDdata data = new AppEngine.Plugins.PDCPlugin.Models.Custom.RFIDdata();
                            data.emplID = Data.Model.BaseModel.EmployeeID;
                            data.assignRFID = rfid;
                            data = Data.Model.BaseModel.AppEngineClient.Commands.UpdateRFIDForEmpl(data).Result;
                        }
                        else
                        {
                            Message = Translations.RFIDAlreadyUsed;
                            return null;
                        }

                        // Built from the values copied before result was overwritten; this object
                        // becomes the result of the task from WaitForButtonPressAsync.
                        return new Data.Model.EmplInfo()
                        {
                            EmplID = EmplId,
                            FirstName = FirstName,
                            LastName = LastName
                        };
                    }
                    else
                    {
                        Message = Translations.UsernamePasswodMissmatch;
                        return null;
                    }
                }
            }
            else
            {
                Message = Translations.UserNotSelected;
                return null;
            }
        }

        public string EmplID
        {
            get { return (string)GetValue(EmplIDProperty); }
            set
            {
                SetValue(EmplIDProperty, value);
            }
        }

        /// <summary>
        /// The "OK" default applies only until Dialog_Loaded copies the text from DialogSettings.
        /// </summary>
        public static readonly DependencyProperty AffirmativeButtonTextProperty = DependencyProperty.Register("AffirmativeButtonText", typeof(string), typeof(RFIDAssignmentDialog), new PropertyMetadata("OK"));
        public string AffirmativeButtonText
        {
            get { return (string)GetValue(AffirmativeButtonTextProperty); }
            set { SetValue(AffirmativeButtonTextProperty, value); }
        }

        public static readonly DependencyProperty NegativeButtonTextProperty = DependencyProperty.Register("NegativeButtonText", typeof(string), typeof(RFIDAssignmentDialog), new PropertyMetadata("Cancel"));
        public string NegativeButtonText
        {
            get { return (string)GetValue(NegativeButtonTextProperty); }
            set { SetValue(NegativeButtonTextProperty, value); }
        }

        public static CancellationToken CancelationToken { get; private set; }

        /// <summary>
        /// On load, the button texts are replaced with those from DialogSettings, and with the
        /// Accented scheme the negative button gets the highlighted square style.
        /// </summary>
        private void Dialog_Loaded(object sender, RoutedEventArgs e)
        {
            this.AffirmativeButtonText = DialogSettings.AffirmativeButtonText;
            this.NegativeButtonText = DialogSettings.NegativeButtonText;

            if (DialogSettings.ColorScheme == MetroDialogColorScheme.Accented)
            {
                //this needs to override what ever is set on the main window
                this.PART_NegativeButton.Style = FindResource("HighlightedSquareButtonStyle") as Style;
            }
        }
    }
}
