// Compile-only stand-in for Prism 5: Microsoft.Practices.Prism.Interactivity.InteractionRequest
// (InteractionRequest<T>, Notification, Confirmation, InteractionRequestTrigger), Interactivity.PopupWindowAction and
// its default confirmation and notification windows. It also holds the part of the Blend SDK's
// System.Windows.Interactivity (not served by NuGet here) that a view needs to show a request: Interaction.Triggers,
// EventTrigger and TriggerAction. WPF does not run here; the pieces keep the real libraries' members and work.
using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media.Animation;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactivity", "System.Windows.Interactivity")]
[assembly: XmlnsDefinition("http://www.codeplex.com/prism", "Microsoft.Practices.Prism.Interactivity")]
[assembly: XmlnsDefinition("http://www.codeplex.com/prism", "Microsoft.Practices.Prism.Interactivity.InteractionRequest")]

namespace Microsoft.Practices.Prism.Interactivity.InteractionRequest
{
    public interface INotification
    {
        string Title { get; set; }
        object Content { get; set; }
    }

    public interface IConfirmation : INotification
    {
        bool Confirmed { get; set; }
    }

    public class Notification : INotification
    {
        public string Title { get; set; }
        public object Content { get; set; }
    }

    public class Confirmation : Notification, IConfirmation
    {
        public bool Confirmed { get; set; }
    }

    public interface IInteractionRequestAware
    {
        INotification Notification { get; set; }
        Action FinishInteraction { get; set; }
    }

    public class InteractionRequestedEventArgs : EventArgs
    {
        public InteractionRequestedEventArgs(INotification context, Action callback)
        {
            Context = context;
            Callback = callback;
        }

        public INotification Context { get; private set; }
        public Action Callback { get; private set; }
    }

    public interface IInteractionRequest
    {
        event EventHandler<InteractionRequestedEventArgs> Raised;
    }

    public class InteractionRequest<T> : IInteractionRequest where T : INotification
    {
        public event EventHandler<InteractionRequestedEventArgs> Raised;

        public void Raise(T context) => Raise(context, c => { });

        public void Raise(T context, Action<T> callback)
        {
            Raised?.Invoke(this, new InteractionRequestedEventArgs(context, () => callback?.Invoke(context)));
        }
    }

    /// <summary>Runs its actions when the bound request (its SourceObject) raises Raised.</summary>
    public class InteractionRequestTrigger : System.Windows.Interactivity.EventTrigger
    {
        protected override string GetEventName()
        {
            return "Raised";
        }
    }
}

namespace Microsoft.Practices.Prism.Interactivity
{
    using System.Windows.Interactivity;
    using Microsoft.Practices.Prism.Interactivity.DefaultPopupWindows;
    using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

    /// <summary>
    /// Shows the raised notification in a window: WindowContent when set (an IInteractionRequestAware content or
    /// DataContext gets the notification and a FinishInteraction that closes the window), else the default
    /// confirmation or notification window. The request's callback runs when the window closes.
    /// </summary>
    public class PopupWindowAction : TriggerAction<FrameworkElement>
    {
        public static readonly DependencyProperty WindowContentProperty =
            DependencyProperty.Register("WindowContent", typeof(FrameworkElement), typeof(PopupWindowAction));
        public static readonly DependencyProperty IsModalProperty =
            DependencyProperty.Register("IsModal", typeof(bool), typeof(PopupWindowAction));
        public static readonly DependencyProperty CenterOverAssociatedObjectProperty =
            DependencyProperty.Register("CenterOverAssociatedObject", typeof(bool), typeof(PopupWindowAction));

        public FrameworkElement WindowContent
        {
            get { return (FrameworkElement)GetValue(WindowContentProperty); }
            set { SetValue(WindowContentProperty, value); }
        }

        public bool IsModal
        {
            get { return (bool)GetValue(IsModalProperty); }
            set { SetValue(IsModalProperty, value); }
        }

        public bool CenterOverAssociatedObject
        {
            get { return (bool)GetValue(CenterOverAssociatedObjectProperty); }
            set { SetValue(CenterOverAssociatedObjectProperty, value); }
        }

        protected override void Invoke(object parameter)
        {
            var args = parameter as InteractionRequestedEventArgs;
            if (args == null || (WindowContent != null && WindowContent.Parent != null))
            {
                return;
            }

            Window window = GetWindow(args.Context);
            Action callback = args.Callback;
            EventHandler closed = null;
            closed = (o, e) =>
            {
                window.Closed -= closed;
                window.Content = null;
                callback?.Invoke();
            };
            window.Closed += closed;

            if (CenterOverAssociatedObject && AssociatedObject != null)
            {
                SizeChangedEventHandler sized = null;
                sized = (o, e) =>
                {
                    window.SizeChanged -= sized;
                    Point origin = AssociatedObject.PointToScreen(new Point(0, 0));
                    window.Top = origin.Y + (AssociatedObject.ActualHeight - window.ActualHeight) / 2;
                    window.Left = origin.X + (AssociatedObject.ActualWidth - window.ActualWidth) / 2;
                };
                window.SizeChanged += sized;
            }

            if (IsModal)
            {
                window.ShowDialog();
            }
            else
            {
                window.Show();
            }
        }

        protected virtual Window GetWindow(INotification notification)
        {
            if (WindowContent == null)
            {
                return CreateDefaultWindow(notification);
            }

            var window = new Window { DataContext = notification, Title = notification?.Title };
            PrepareContentForWindow(notification, window);
            return window;
        }

        protected virtual void PrepareContentForWindow(INotification notification, Window wrapperWindow)
        {
            if (WindowContent == null)
            {
                return;
            }

            wrapperWindow.Content = WindowContent;
            Action finish = () => wrapperWindow.Close();
            if (WindowContent is IInteractionRequestAware view)
            {
                view.Notification = notification;
                view.FinishInteraction = finish;
            }
            if (WindowContent.DataContext is IInteractionRequestAware model)
            {
                model.Notification = notification;
                model.FinishInteraction = finish;
            }
        }

        protected Window CreateDefaultWindow(INotification notification)
        {
            if (notification is IConfirmation confirmation)
            {
                return new DefaultConfirmationWindow { Confirmation = confirmation };
            }
            return new DefaultNotificationWindow { Notification = notification };
        }
    }
}

namespace Microsoft.Practices.Prism.Interactivity.DefaultPopupWindows
{
    using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

    /// <summary>The notification's title and content with OK (confirmed) and Cancel (not confirmed).</summary>
    public class DefaultConfirmationWindow : Window
    {
        public static readonly DependencyProperty ConfirmationProperty =
            DependencyProperty.Register("Confirmation", typeof(IConfirmation), typeof(DefaultConfirmationWindow));

        public DefaultConfirmationWindow()
        {
            Content = DefaultWindowLayout.Build(this, "Confirmation",
                DefaultWindowLayout.Button("OK", true, () => Answer(true)),
                DefaultWindowLayout.Button("Cancel", false, () => Answer(false)));
        }

        public IConfirmation Confirmation
        {
            get { return (IConfirmation)GetValue(ConfirmationProperty); }
            set { SetValue(ConfirmationProperty, value); }
        }

        private void Answer(bool confirmed)
        {
            Confirmation.Confirmed = confirmed;
            Close();
        }
    }

    /// <summary>The notification's title and content with OK.</summary>
    public class DefaultNotificationWindow : Window
    {
        public static readonly DependencyProperty NotificationProperty =
            DependencyProperty.Register("Notification", typeof(INotification), typeof(DefaultNotificationWindow));

        public DefaultNotificationWindow()
        {
            Content = DefaultWindowLayout.Build(this, "Notification", DefaultWindowLayout.Button("OK", true, Close));
        }

        public INotification Notification
        {
            get { return (INotification)GetValue(NotificationProperty); }
            set { SetValue(NotificationProperty, value); }
        }
    }

    internal static class DefaultWindowLayout
    {
        internal static UIElement Build(Window window, string notificationProperty, params Button[] buttons)
        {
            window.SizeToContent = SizeToContent.WidthAndHeight;
            window.ResizeMode = ResizeMode.NoResize;
            window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            window.SetBinding(Window.TitleProperty, new Binding(notificationProperty + ".Title") { Source = window });

            var text = new ContentControl { Margin = new Thickness(10) };
            text.SetBinding(ContentControl.ContentProperty, new Binding(notificationProperty + ".Content") { Source = window });
            var row = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            foreach (Button button in buttons)
            {
                row.Children.Add(button);
            }
            DockPanel.SetDock(row, Dock.Bottom);
            var panel = new DockPanel();
            panel.Children.Add(row);
            panel.Children.Add(text);
            return panel;
        }

        internal static Button Button(string text, bool isDefault, Action click)
        {
            var button = new Button { Content = text, IsDefault = isDefault, IsCancel = !isDefault, MinWidth = 75, Margin = new Thickness(5) };
            button.Click += (o, e) => click();
            return button;
        }
    }
}

namespace System.Windows.Interactivity
{
    /// <summary>An object attached to an element (a trigger, an action, their collections).</summary>
    public interface IAttachedObject
    {
        DependencyObject AssociatedObject { get; }
        void Attach(DependencyObject dependencyObject);
        void Detach();
    }

    /// <summary>The attached Triggers collection of an element: each trigger is attached to the element.</summary>
    public static class Interaction
    {
        private static readonly DependencyProperty TriggersProperty = DependencyProperty.RegisterAttached(
            "ShadowTriggers", typeof(TriggerCollection), typeof(Interaction), new FrameworkPropertyMetadata(OnTriggersChanged));

        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            var triggers = (TriggerCollection)obj.GetValue(TriggersProperty);
            if (triggers == null)
            {
                triggers = new TriggerCollection();
                obj.SetValue(TriggersProperty, triggers);
            }
            return triggers;
        }

        private static void OnTriggersChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            (args.OldValue as IAttachedObject)?.Detach();
            (args.NewValue as IAttachedObject)?.Attach(obj);
        }
    }

    /// <summary>A collection whose items are attached to the collection's element, also when added later.</summary>
    public abstract class AttachableCollection<T> : FreezableCollection<T>, IAttachedObject where T : DependencyObject, IAttachedObject
    {
        protected AttachableCollection()
        {
            ((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
        }

        protected DependencyObject AssociatedObject { get; private set; }

        DependencyObject IAttachedObject.AssociatedObject => AssociatedObject;

        public void Attach(DependencyObject dependencyObject)
        {
            AssociatedObject = dependencyObject;
            foreach (T item in this)
            {
                item.Attach(dependencyObject);
            }
        }

        public void Detach()
        {
            foreach (T item in this)
            {
                item.Detach();
            }
            AssociatedObject = null;
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (AssociatedObject == null)
            {
                return;
            }
            foreach (T item in e.OldItems ?? new T[0])
            {
                item.Detach();
            }
            foreach (T item in e.NewItems ?? new T[0])
            {
                item.Attach(AssociatedObject);
            }
        }
    }

    public sealed class TriggerCollection : AttachableCollection<TriggerBase>
    {
        protected override Freezable CreateInstanceCore() => new TriggerCollection();
    }

    public class TriggerActionCollection : AttachableCollection<TriggerAction>
    {
        protected override Freezable CreateInstanceCore() => new TriggerActionCollection();
    }

    /// <summary>Runs its actions when it fires.</summary>
    [ContentProperty("Actions")]
    public abstract class TriggerBase : Animatable, IAttachedObject
    {
        private static readonly DependencyPropertyKey ActionsPropertyKey = DependencyProperty.RegisterReadOnly(
            "Actions", typeof(TriggerActionCollection), typeof(TriggerBase), new FrameworkPropertyMetadata());
        public static readonly DependencyProperty ActionsProperty = ActionsPropertyKey.DependencyProperty;

        protected TriggerBase()
        {
            SetValue(ActionsPropertyKey, new TriggerActionCollection());
        }

        public TriggerActionCollection Actions => (TriggerActionCollection)GetValue(ActionsProperty);

        protected DependencyObject AssociatedObject { get; private set; }

        DependencyObject IAttachedObject.AssociatedObject => AssociatedObject;

        /// <summary>
        /// Attaching to a second element quietly replaces the first in this stub; the Blend SDK
        /// throws InvalidOperationException when a trigger is already attached elsewhere.
        /// </summary>
        public void Attach(DependencyObject dependencyObject)
        {
            AssociatedObject = dependencyObject;
            Actions.Attach(dependencyObject);
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            Actions.Detach();
            AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }

        protected void InvokeActions(object parameter)
        {
            foreach (TriggerAction action in Actions)
            {
                action.CallInvoke(parameter);
            }
        }

        protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType());
    }

    /// <summary>Fires on the named event of its SourceObject (of the element it is attached to when none is set).</summary>
    public abstract class EventTriggerBase : TriggerBase
    {
        public static readonly DependencyProperty SourceObjectProperty = DependencyProperty.Register(
            "SourceObject", typeof(object), typeof(EventTriggerBase), new PropertyMetadata((d, e) => ((EventTriggerBase)d).Listen()));

        private object source;
        private EventInfo sourceEvent;
        private Delegate handler;

        public object SourceObject
        {
            get { return GetValue(SourceObjectProperty); }
            set { SetValue(SourceObjectProperty, value); }
        }

        protected abstract string GetEventName();

        protected virtual void OnEvent(EventArgs eventArgs)
        {
            InvokeActions(eventArgs);
        }

        protected override void OnAttached()
        {
            Listen();
        }

        protected override void OnDetaching()
        {
            sourceEvent?.RemoveEventHandler(source, handler);
            source = null;
            sourceEvent = null;
        }

        private void Listen()
        {
            OnDetaching();
            object newSource = SourceObject ?? AssociatedObject;
            EventInfo info = AssociatedObject == null ? null : newSource?.GetType().GetEvent(GetEventName());
            // In this stub an event name that the source lacks is ignored and the trigger never
            // fires; the Blend SDK throws ArgumentException instead.
            if (info == null)
            {
                return;
            }
            handler = Delegate.CreateDelegate(info.EventHandlerType, this,
                typeof(EventTriggerBase).GetMethod(nameof(OnSourceEvent), BindingFlags.NonPublic | BindingFlags.Instance));
            info.AddEventHandler(newSource, handler);
            source = newSource;
            sourceEvent = info;
        }

        private void OnSourceEvent(object sender, EventArgs eventArgs)
        {
            OnEvent(eventArgs);
        }
    }

    public class EventTrigger : EventTriggerBase
    {
        public static readonly DependencyProperty EventNameProperty =
            DependencyProperty.Register("EventName", typeof(string), typeof(EventTrigger), new PropertyMetadata("Loaded"));

        public string EventName
        {
            get { return (string)GetValue(EventNameProperty); }
            set { SetValue(EventNameProperty, value); }
        }

        protected override string GetEventName()
        {
            return EventName;
        }
    }

    /// <summary>What a trigger runs: Invoke gets the trigger's parameter (an event's arguments).</summary>
    public abstract class TriggerAction : Animatable, IAttachedObject
    {
        protected DependencyObject AssociatedObject { get; private set; }

        DependencyObject IAttachedObject.AssociatedObject => AssociatedObject;

        /// <summary>
        /// This stub does not check whether the action is already attached or whether the element
        /// fits TriggerAction&lt;T&gt;'s type. The Blend SDK throws InvalidOperationException for
        /// both, while here a wrong type fails with InvalidCastException only when AssociatedObject
        /// is read.
        /// </summary>
        public void Attach(DependencyObject dependencyObject)
        {
            AssociatedObject = dependencyObject;
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }

        /// <summary>
        /// This stub has no IsEnabled property, so every action runs; in the Blend SDK an action
        /// whose IsEnabled is false is skipped.
        /// </summary>
        internal void CallInvoke(object parameter)
        {
            Invoke(parameter);
        }

        protected abstract void Invoke(object parameter);

        protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType());
    }

    public abstract class TriggerAction<T> : TriggerAction where T : DependencyObject
    {
        protected new T AssociatedObject => (T)base.AssociatedObject;
    }
}
