/*
 * Lets the user attach scrap, rework or down reason entries, each with a quantity, to a confirmed
 * quantity, and keeps the derived totals and the visibility of named XAML elements in step. Bound
 * values arrive through dependency properties, and their change callbacks recompute TotalQty and
 * TotalRecQty. On Loaded the control creates the Reasons collection, a blank NewReason and the Add
 * command. ExecAdd moves NewReason into Reasons, starts a fresh one and raises TotalDamagedQty on
 * the DataContext, which must be a QtyConfirmModel; ExecDelete removes an entry and lowers it
 * again. Setting ReasonType reloads the reasons NewReason can choose from with a database query.
 */
namespace CylaLia.PDC.UI.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Collections.ObjectModel;
    using Data;
    using Data.Model;
    using Data.Base;

    /// <summary>
    /// Interaction logic for QuantityConfirmControl.xaml
    /// </summary>
    public partial class QuantityConfirmControl : UserControl
    {
        /// <summary>
        /// RemarksLabel, RemarksValue and Title are plain string slots for XAML binding; no
        /// callback reacts to them.
        /// </summary>
        public static readonly DependencyProperty RemarksLabelProperty = DependencyProperty.Register("RemarksLabel", typeof(string), typeof(QuantityConfirmControl),
                                                                   new PropertyMetadata(""));

        public static readonly DependencyProperty RemarksValueProperty = DependencyProperty.Register("RemarksValue", typeof(string), typeof(QuantityConfirmControl),
                                                                   new PropertyMetadata(""));

        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(QuantityConfirmControl),
                                           new PropertyMetadata("Quality Title"));

        /// <summary>
        /// TotalRecQty is derived and set by OnQuantityChanged and ExecAdd as Quantity +
        /// RecordedQty. For example, the default Quantity of 110 with a RecordedQty of 5 gives 115.
        /// </summary>
        public static readonly DependencyProperty TotalRecQtyProperty = DependencyProperty.Register("TotalRecQty", typeof(double), typeof(QuantityConfirmControl),
                                           new PropertyMetadata(0.0));
        public static readonly DependencyProperty AllowDownRegisterProperty = DependencyProperty.Register("AllowDownRegister", typeof(bool), typeof(QuantityConfirmControl),
                                          new PropertyMetadata(false));
        /// <summary>
        /// The callback collapses or shows the quantity-related elements as a group.
        /// </summary>
        public static readonly DependencyProperty IsDesignedForDownProperty = DependencyProperty.Register("IsDesignedForDown", typeof(bool), typeof(QuantityConfirmControl),
                                          new PropertyMetadata(false, OnIsDesignedForDownChanged));
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register("IsExpanded", typeof(bool), typeof(QuantityConfirmControl),
                                                                  new PropertyMetadata(false, OnExpandChanged));
        /// <summary>
        /// RecordedQty and Quantity share OnQuantityChanged, so a change to either one recomputes
        /// both TotalQty and TotalRecQty.
        /// </summary>
        public static readonly DependencyProperty RecordedQtyProperty = DependencyProperty.Register("RecordedQty", typeof(double), typeof(QuantityConfirmControl),
                                          new PropertyMetadata(0.0, OnQuantityChanged));
        public static readonly DependencyProperty QuantityProperty = DependencyProperty.Register("Quantity", typeof(double), typeof(QuantityConfirmControl),
                                          new PropertyMetadata(110.0, OnQuantityChanged));


        /// <summary>
        /// A default value given in metadata is one object shared by every instance of the control.
        /// Each control only gets its own NewReason when Loaded assigns one.
        /// </summary>
        public static readonly DependencyProperty NewReasonProperty = DependencyProperty.Register("NewReason", typeof(ReasonRepresentation), typeof(QuantityConfirmControl),
                                              new PropertyMetadata(new ReasonRepresentation()));
        public static readonly DependencyProperty UomProperty = DependencyProperty.Register("Uom", typeof(string), typeof(QuantityConfirmControl),
                                                  new PropertyMetadata("kg"));
        /// <summary>
        /// OnReasonsChanged runs only when the collection reference is replaced. Item adds and
        /// removes are handled by Reasons_CollectionChanged, which is subscribed in Loaded.
        /// </summary>
        public static readonly DependencyProperty ReasonsProperty = DependencyProperty.Register("Reasons", typeof(ObservableCollection<ReasonRepresentation>),
                                                                  typeof(QuantityConfirmControl),
                                                                  new PropertyMetadata(null, OnReasonsChanged));

        public static readonly DependencyProperty TotalQtyProperty = DependencyProperty.Register("TotalQty", typeof(double), typeof(QuantityConfirmControl),
                                               new PropertyMetadata(0.0));
        /// <summary>
        /// Delete stays null until the first ExecAdd creates it.
        /// </summary>
        public static readonly DependencyProperty DeleteProperty = DependencyProperty.Register("Delete", typeof(BaseCommand), typeof(QuantityConfirmControl),
                                              new PropertyMetadata(null));
        /// <summary>
        /// Setting ReasonType reloads the selectable reasons on NewReason through
        /// OnReasonTypeChanged.
        /// </summary>
        public static readonly DependencyProperty ReasonTypeProperty = DependencyProperty.Register("ReasonType", typeof(string), typeof(QuantityConfirmControl),
                                                                new PropertyMetadata("", OnReasonTypeChanged));
        public static readonly DependencyProperty AddProperty = DependencyProperty.Register("Add", typeof(BaseCommand), typeof(QuantityConfirmControl),
                                              new PropertyMetadata(null));

        public override void OnApplyTemplate()
        {
        }
        /// <summary>
        /// On the first DecimalPlaces notification the handler detaches itself from the static
        /// event. All other property names are ignored.
        /// </summary>
        private void BaseModel_StaticPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DecimalPlaces")
            {
                Data.Model.BaseModel.StaticPropertyChanged -= BaseModel_StaticPropertyChanged;
            }
        }
        public string RemarksLabel
        {
            get { return (string)GetValue(RemarksLabelProperty); }
            set { SetValue(RemarksLabelProperty, value); }
        }
        public string RemarksValue
        {
            get { return (string)GetValue(RemarksValueProperty); }
            set { SetValue(RemarksValueProperty, value); }
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public double TotalRecQty
        {
            get { return (double)GetValue(TotalRecQtyProperty); }
            set { SetValue(TotalRecQtyProperty, value); }
        }
       
        public bool AllowDownRegister
        {
            get { return (bool)GetValue(AllowDownRegisterProperty); }
            set { SetValue(AllowDownRegisterProperty, value); }
        }

        public bool IsDesignedForDown
        {
            get { return (bool)GetValue(IsDesignedForDownProperty); }
            set { SetValue(IsDesignedForDownProperty, value); }
        }
        private static void OnIsDesignedForDownChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            QuantityConfirmControl control = (d as QuantityConfirmControl);
            // One value is worked out and applied to all nine elements: true collapses them and
            // false shows them.
            Visibility val = (d as QuantityConfirmControl).IsDesignedForDown ? Visibility.Collapsed : Visibility.Visible;
            control.ScrapType.Visibility = val;
            control.ReworkType.Visibility = val;
            control.ReasonQty.Visibility = val;
            control.QtyName.Visibility = val;
            control.UomEdttot.Visibility = val;
            control.TotalQtyTbx.Visibility = val;
            control.UomEdt.Visibility = val;
            control.BadLabel.Visibility = val;
            control.QtyLabel.Visibility = val;
        }

        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        private static void OnExpandChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
        }

        public double Quantity
        {
            get { return (double)GetValue(QuantityProperty); }
            set
            {
                SetValue(QuantityProperty, value);
            }
        }

        public double RecordedQty
        {
            get { return (double)GetValue(RecordedQtyProperty); }
            set { SetValue(RecordedQtyProperty, value); }
        }


        private static void OnQuantityChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            QuantityConfirmControl control = d as QuantityConfirmControl;
            // Here TotalQty is only the sum of the reason quantities, without Quantity. Reasons of
            // 2 and 3 give 5, and a null or empty list gives 0.
            control.TotalQty = (control.Reasons != null && control.Reasons.Any()) ? control.Reasons.Sum(p => p.Quantity) : 0;
            control.TotalRecQty = control.Quantity + control.RecordedQty;
        }
        public ReasonRepresentation NewReason
        {
            get { return (ReasonRepresentation)GetValue(NewReasonProperty); }
            set { SetValue(NewReasonProperty, value); }
        }

        public string Uom
        {
            get { return (string)GetValue(UomProperty); }
            set { SetValue(UomProperty, value); }
        }
        public ObservableCollection<ReasonRepresentation> Reasons
        {
            get { return (ObservableCollection<ReasonRepresentation>)GetValue(ReasonsProperty); }
            set { SetValue(ReasonsProperty, value); }
        }

        private static void OnReasonsChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            QuantityConfirmControl control = d as QuantityConfirmControl;
            // The reason list is shown only when the new collection holds at least one entry.
            if (control.Reasons != null && control.Reasons.Count > 0)
            {
                control.ReasonList.Visibility = Visibility.Visible;
            }
            else
            {
                control.ReasonList.Visibility = Visibility.Collapsed;
            }
            // This total includes Quantity. Quantity 110 with reasons of 2 and 3 gives 115, and
            // with no reasons it is just 110.
            control.TotalQty = control.Quantity + ((control.Reasons != null && control.Reasons.Any()) ? control.Reasons.Sum(p => p.Quantity) : 0);
        }


        public double TotalQty
        {
            get { return (double)GetValue(TotalQtyProperty); }
            set { SetValue(TotalQtyProperty, value); }
        }
        public BaseCommand Delete
        {
            get { return (BaseCommand)GetValue(DeleteProperty); }
            set { SetValue(DeleteProperty, value); }
        }
        public string ReasonType
        {
            get { return (string)GetValue(ReasonTypeProperty); }
            set { SetValue(ReasonTypeProperty, value); }
        }

        public BaseCommand Add
        {
            get { return (BaseCommand)GetValue(AddProperty); }
            set { SetValue(AddProperty, value); }
        }
        /// <summary>
        /// Add is enabled only once NewReason has a SelectedReason. OnReasonTypeChanged clears the
        /// selection, so Add becomes disabled again.
        /// </summary>
        private bool CanAdd(object para)
        {
            return (NewReason.SelectedReason != null);
        }
        private void ExecAdd(object para)
        {
            // The object is added first and filled in afterwards. Because the list holds this same
            // reference, the stored entry still receives the code, name and type set below. The
            // Add call also triggers Reasons_CollectionChanged.
            Reasons.Add(NewReason);
            NewReason.ReasonCode = NewReason.SelectedReason.Code;
            NewReason.ReasonName = NewReason.SelectedReason.Name;
            NewReason.Type = ReasonType;
            // The handler is detached before NewReason is replaced, so later edits to the stored
            // entry no longer toggle DamagedSection.
            NewReason.PropertyChanged -= NewReason_PropertyChanged;
            NewReason = new ReasonRepresentation();
            ReasonList.Visibility = Visibility.Visible;
            NewReason.PropertyChanged += NewReason_PropertyChanged;
            // Clearing ReasonType fires OnReasonTypeChanged if it was not already empty. That
            // gives the fresh NewReason an empty reason list and no selection.
            ReasonType = String.Empty;
            DamagedSection.Visibility = Visibility.Collapsed;
            (DataContext as QtyConfirmModel).TotalDamagedQty += Reasons[Reasons.Count - 1].Quantity;
            TotalRecQty = RecordedQty + Quantity;
            // A new Delete command is created on every add, replacing the previous one.
            Delete = new BaseCommand(CanDelete, ExecDelete);
        }

        private static void OnReasonTypeChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            QuantityConfirmControl control = d as QuantityConfirmControl;
            control.NewReason.AllReasons = GetAllReasons(control.ReasonType);
            // Resetting the selection keeps CanAdd false until the user picks a reason of the new
            // type.
            control.NewReason.SelectedReason = null;
        }

        private bool CanDelete(object pred)
        {
            var param = pred as ReasonRepresentation;
            // Only a non-null ReasonRepresentation whose own CanDelete flag is true can be
            // deleted.
            return (param != null && param.CanDelete);
        }
        private void ExecDelete(object ogj)
        {
            var param = ogj as ReasonRepresentation;
            Reasons.Remove(param);
            (DataContext as QtyConfirmModel).TotalDamagedQty -= param.Quantity;
            // TotalQty is recomputed from the remaining reasons only. Removing 3 from reasons of 2
            // and 3 leaves 2, and an empty list gives 0.
            TotalQty = (Reasons.Any()) ? Reasons.Sum(p => p.Quantity) : 0;
        }

        /// <summary>
        /// Maps a reason type name to a table name and returns that table's Code and Name rows as
        /// Reason objects.
        /// </summary>
        private static List<Reason> GetAllReasons(string Type)
        {
            var ReasonType = String.Empty;
            switch (Type)
            {
                case "Scrap":
                    ReasonType = "@CT_PF_OSCRS";
                    break;
                case "Rework":
                    ReasonType = "@CT_PF_ORWRS";
                    break;
                case "Down":
                    ReasonType = "@CT_PF_ODTRS";
                    break;
                // An unknown, empty or null type returns an empty list without running any query.
                default:
                    return new List<Reason>();
            }

            // The table name comes only from the fixed switch cases above. .Result waits
            // synchronously for the query task to finish.
            dynamic result =
                BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(string.Format("SELECT \"Code\", \"Name\" FROM \"{0}\"", ReasonType)).Result;

            List<Reason> reasonRepresentations = new List<Reason>();
            // Each row is dynamic, and its Code and Name fields are read through .Value.
            foreach (var r in result)
            {
                reasonRepresentations.Add(new Reason { Code = r.Code.Value, Name = r.Name.Value });
            }

            return reasonRepresentations;
        }


        public QuantityConfirmControl()
        {
            InitializeComponent();
            this.Loaded += QuantityConfirmControl_Loaded;
        }

        private bool isInitialized;

        /// <summary>
        /// Reasons, NewReason and Add are created on Loaded, not in the constructor. Before the
        /// control loads they hold their defaults: Reasons and Add are null. Loaded can fire again
        /// after the control is re-parented, which keeps the existing reason list.
        /// </summary>
        private void QuantityConfirmControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The guard stops a repeated Loaded from replacing Reasons, NewReason and Add.
            if (isInitialized)
            {
                return;
            }
            isInitialized = true;
            // Assigning the collection fires OnReasonsChanged. That hides ReasonList while the
            // collection is empty and sets TotalQty to Quantity.
            Reasons = new ObservableCollection<ReasonRepresentation>();
            Reasons.CollectionChanged += Reasons_CollectionChanged;
            NewReason = new ReasonRepresentation();
            NewReason.PropertyChanged += NewReason_PropertyChanged;
            Add = new BaseCommand(CanAdd, ExecAdd);
        }

        void NewReason_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Quantity")
            {
                var welement = sender as ReasonRepresentation;
                // DamagedSection stays visible while any reasons exist, even when the new quantity
                // is 0.
                if (welement.Quantity > 0.0 || (Reasons != null && Reasons.Count > 0))
                {
                    DamagedSection.Visibility = Visibility.Visible;
                }
                else
                {
                    DamagedSection.Visibility = Visibility.Collapsed;
                }
            }
        }

        void Reasons_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // The reason list is shown or hidden on every add or remove, depending on whether any
            // entries remain.
            if (Reasons.Count > 0)
            {
                ReasonList.Visibility = Visibility.Visible;
            }
            else
            {
                ReasonList.Visibility = Visibility.Collapsed;
            }
        }
    }
}
