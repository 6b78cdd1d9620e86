// Compile-only stand-in for Prism 5: Microsoft.Practices.Prism.Interactivity.InteractionRequest
// (InteractionRequest<T>, Notification, Confirmation) and Interactivity.PopupWindowAction. The popup action
// keeps the members its subclasses use; it is not attached to any trigger, since WPF does not run here.
using System;
using System.Windows;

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
}

namespace Microsoft.Practices.Prism.Interactivity
{
    using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

    public class PopupWindowAction
    {
        public static readonly DependencyProperty WindowContentProperty =
            DependencyProperty.Register("WindowContent", typeof(FrameworkElement), typeof(PopupWindowAction));

        public FrameworkElement WindowContent { get; set; }
        public bool IsModal { get; set; }
        public bool CenterOverAssociatedObject { get; set; }
        public FrameworkElement AssociatedObject { get; set; }

        protected virtual void Invoke(object parameter)
        {
        }

        protected virtual Window GetWindow(INotification notification)
        {
            return new Window { Title = notification?.Title, Content = WindowContent ?? (object)notification?.Content };
        }
    }
}
