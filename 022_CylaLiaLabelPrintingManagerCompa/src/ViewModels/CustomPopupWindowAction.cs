/*
 * Shows an interaction request's content in a fixed-style popup: borderless, transparent, not
 * resizable, sized to its content and framed by a 6-pixel coloured border. It skips the request
 * when the parameter is not InteractionRequestedEventArgs or when the content already has a
 * parent. When the window closes, it detaches the content and runs the request callback. When
 * asked, it centres the window over the associated element after the window's first size change.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Microsoft.Practices.Prism.Interactivity;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

namespace CylaLia.LabelPrinting.Manager.Companies.ViewModels
{
    public class CustomPopupWindowAction : PopupWindowAction
    {
        protected override void Invoke(object parameter)
        {
            var args = parameter as InteractionRequestedEventArgs;
            if (args == null)
            {
                return;
            }

            if (this.WindowContent != null && this.WindowContent.Parent != null)
            {
                return;
            }

            var wrapperWindow = GetWindow(args.Context);
            wrapperWindow.ResizeMode = ResizeMode.NoResize;
            wrapperWindow.SizeToContent = SizeToContent.WidthAndHeight;
            wrapperWindow.BorderThickness = new Thickness(6);
            BrushConverter bc = new BrushConverter();
            wrapperWindow.BorderBrush = (Brush)bc.ConvertFrom("#CC87794E");
            wrapperWindow.WindowStyle = WindowStyle.None;
            // WPF allows AllowsTransparency only with WindowStyle.None, which is set on the line
            // above.
            wrapperWindow.AllowsTransparency = true;

            Action callback = args.Callback;
            EventHandler handler = null;
            handler = delegate
            {
                wrapperWindow.Closed -= handler;
                // The handler removes itself so it runs once. Clearing the content frees it from
                // this window so a later request can host it again.
                wrapperWindow.Content = null;

                if (callback != null)
                    callback();
            };
            wrapperWindow.Closed += handler;

            if (this.CenterOverAssociatedObject && this.AssociatedObject != null)
            {
                SizeChangedEventHandler sizeHandler = null;
                // The window's actual size is known only after layout, so centring waits for the
                // first SizeChanged and then unhooks. Example: an element at X 100 that is 400
                // wide, with a window 200 wide, gives Left = 100 + (400 - 200) / 2 = 200.
                sizeHandler = delegate
                {
                    wrapperWindow.SizeChanged -= sizeHandler;

                    FrameworkElement element = this.AssociatedObject;
                    var locationPoint = element.PointToScreen(new Point(0, 0));
                    wrapperWindow.Top = locationPoint.Y + (((element.ActualHeight - wrapperWindow.ActualHeight) / 2));
                    wrapperWindow.Left = locationPoint.X + ((element.ActualWidth - wrapperWindow.ActualWidth) / 2);
                };
                wrapperWindow.SizeChanged += sizeHandler;
            }

            if (this.IsModal)
            {
                wrapperWindow.ShowDialog();
            }
            else
            {
                wrapperWindow.Show();
            }
        }
    }
}
