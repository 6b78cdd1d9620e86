/*
 * Lets the user build a list of downtime reasons: on load, and whenever a new Reasons collection
 * is bound, NewReason is recreated and filled with every down reason read from the database by
 * GetAllReasons. The Add command is enabled only while NewReason has a selected reason, and
 * running it appends a new ReasonRepresentation copied from that selection to Reasons. Title,
 * IsExpanded, Technicans and Technican are dependency properties that are only stored for the host
 * and its bindings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.Data.Model;
using CylaLia.PDC.UI.Dialogs;

namespace CylaLia.PDC.UI.Controls
{
    /// <summary>
    /// Interaction logic for DownTimeConfirmation.xaml
    /// </summary>
    public partial class DownTimeConfirmation : UserControl
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(DownTimeConfirmation), new PropertyMetadata("Quality Title"));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public static readonly DependencyProperty IsExpandedProperty =
            DependencyProperty.Register("IsExpanded", typeof(bool), typeof(DownTimeConfirmation), new PropertyMetadata(false));

        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        /// <summary>
        /// The default in the metadata is one ReasonRepresentation object shared by every instance
        /// of this control until a value is set; the Loaded handler and OnReasonsChanged replace it
        /// per instance.
        /// </summary>
        public static readonly DependencyProperty NewReasonProperty =
            DependencyProperty.Register("NewReason", typeof(ReasonRepresentation), typeof(DownTimeConfirmation), new PropertyMetadata(new ReasonRepresentation()));


        public ReasonRepresentation NewReason
        {
            get { return (ReasonRepresentation)GetValue(NewReasonProperty); }
            set { SetValue(NewReasonProperty, value); }
        }
        /// <summary>
        /// Stays null until the Loaded handler creates the command, so bindings see no command
        /// before the control is loaded.
        /// </summary>
        public static readonly DependencyProperty AddProperty =
            DependencyProperty.Register("Add", typeof(BaseCommand), typeof(DownTimeConfirmation), new PropertyMetadata(null));

        public BaseCommand Add
        {
            get { return (BaseCommand)GetValue(AddProperty); }
            set { SetValue(AddProperty, value); }
        }
        /// <summary>
        /// Guards ExecAdd, which reads SelectedReason.Code and Name without a null check; with no
        /// reason picked the command is disabled.
        /// </summary>
        bool CanAdd(object para)
        {
            return NewReason.SelectedReason != null;
        }
        /// <summary>
        /// Lists the picked reason in Reasons (an entry of its own, so later picks never change an
        /// entry that was already added) and keeps NewReason, a down reason, picked, which the
        /// panel's "Add reason line" then stores as a line of the downtime document.
        /// </summary>
        void ExecAdd(object para)
        {
            Reasons.Add(new ReasonRepresentation { ReasonCode = NewReason.SelectedReason.Code, ReasonName = NewReason.SelectedReason.Name, Type = "Down" });
            NewReason.Type = "Down";
        }
        static void OnReasonTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            QuantityConfirmControl q = d as QuantityConfirmControl;
            q.NewReason.AllReasons = DownTimeConfirmation.GetAllReasons(q.ReasonType);
            q.NewReason.SelectedReason = null;
        }
        /// <summary>
        /// Maps a reason type to its table, runs the query and turns each row into a Reason; for
        /// example "Scrap" reads the scrap table, while null or any unknown type returns an empty
        /// list without querying.
        /// </summary>
        static List<Reason> GetAllReasons(string Type)
        {
            string tableName = string.Empty;
            switch (Type)
            {
                case "Scrap":
                    tableName = "@CT_PF_OSCRS";
                    break;
                case "Rework":
                    tableName = "@CT_PF_ORWRS";
                    break;
                case "Down":
                    tableName = "@CT_PF_ODTRS";
                    break;
                default:
                    return new List<Reason>();
            }
            // Blocks the caller until the query task completes; rows are read through dynamic, so
            // a row lacking Code or Name members with a Value fails at run time, not at compile
            // time.
            dynamic resultset = BaseModel.AppEngineClient.Commands.GetQueryResult<object>($"SELECT \"Code\", \"Name\" FROM \"{tableName}\"").Result;
            List<Reason> R = new List<Reason>();
            foreach (var r in resultset)
            {
                R.Add(new Reason() { Code = r.Code.Value, Name = r.Name.Value });
            }
            return R;
        }
        public static readonly DependencyProperty TechnicansProperty =
            DependencyProperty.Register("Technicans", typeof(ObservableCollection<DownTimeTechnicanData>), typeof(DownTimeConfirmation), new PropertyMetadata(null));

        public ObservableCollection<DownTimeTechnicanData> Technicans
        {
            get { return (ObservableCollection<DownTimeTechnicanData>)GetValue(TechnicansProperty); }
            set { SetValue(TechnicansProperty, value); }
        }

        public static readonly DependencyProperty TechnicanProperty =
            DependencyProperty.Register("Technican", typeof(DownTimeTechnicanData), typeof(DownTimeConfirmation), new PropertyMetadata(null));

        public DownTimeTechnicanData Technican
        {
            get { return (DownTimeTechnicanData)GetValue(TechnicanProperty); }
            set { SetValue(TechnicanProperty, value); }
        }

        public static readonly DependencyProperty ReasonsProperty =
            DependencyProperty.Register("Reasons", typeof(ObservableCollection<ReasonRepresentation>), typeof(DownTimeConfirmation), new PropertyMetadata(null, OnReasonsChanged));

        /// <summary>
        /// Runs only when Reasons is given a different collection, not when items are added to it,
        /// so binding a new collection resets the picker with a fresh reason list and no selection.
        /// </summary>
        static void OnReasonsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as DownTimeConfirmation).NewReason = new ReasonRepresentation();
            (d as DownTimeConfirmation).NewReason.AllReasons = DownTimeConfirmation.GetAllReasons("Down");
        }
        public ObservableCollection<ReasonRepresentation> Reasons
        {
            get { return (ObservableCollection<ReasonRepresentation>)GetValue(ReasonsProperty); }
            set { SetValue(ReasonsProperty, value); }
        }

        public DownTimeConfirmation()
        {
            InitializeComponent();
            Loaded += DownTimeConfirmation_Loaded;
        }

        /// <summary>
        /// WPF can raise Loaded more than once, for example when the control is re-added to the
        /// visual tree; each time NewReason is recreated, the list is re-queried and a new Add
        /// command replaces the old one.
        /// </summary>
        private void DownTimeConfirmation_Loaded(object sender, RoutedEventArgs e)
        {
            NewReason = new ReasonRepresentation();
            NewReason.AllReasons = DownTimeConfirmation.GetAllReasons("Down");
            Add = new BaseCommand(CanAdd, ExecAdd);
            ReasonList.Visibility = Visibility.Visible;
            // Clears the selection so CanAdd keeps Add disabled until the user picks a reason.
            NewReason.SelectedReason = null;
        }
    }
}
