/*
 * Attached properties give any UIElement a per-element behaviour object and an optional overlay
 * adorner. The behaviour is created lazily on the first change of FieldManager, AddornersVisible,
 * DefaultBinding or ControlName, and it is kept in an attached slot so every later change reaches
 * the same instance. FieldManager calls Initialize, DefaultBinding calls ApplyBinding and
 * ControlName calls NameChanged. AddornersVisible builds or removes an overlay: a UserControl
 * wrapped in a DisplayAdorner. The UserControl gets copies of three flag properties, the
 * AdornerStyle and the behaviour's definition as DataContext, and the adorner is recorded in the
 * Adoner property, which later AdornerStyle changes restyle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;

namespace CylaLia.PDC.UI.Controls.Bahaviours
{
    public static class AddonerSetting
    {
        /// <summary>
        /// ShowAddoner copies VisibilityAddonerType, EmplPanelButtonType and OnlyVisibleType onto
        /// the overlay's UserControl once. Changing them afterwards does not reach an overlay
        /// already shown until ShowAddoner rebuilds it.
        /// </summary>
        public static readonly DependencyProperty VisibilityAddonerTypeProperty =
      DependencyProperty.RegisterAttached(
      "VisibilityAddonerType", typeof(bool), typeof(AddonerSetting),
      new PropertyMetadata(false));

        public static readonly DependencyProperty EmplPanelButtonTypeProperty =
         DependencyProperty.RegisterAttached(
         "EmplPanelButtonType", typeof(bool), typeof(AddonerSetting),
         new PropertyMetadata(false));

        public static readonly DependencyProperty OnlyVisibleTypeProperty =
        DependencyProperty.RegisterAttached(
        "OnlyVisibleType", typeof(bool), typeof(AddonerSetting),
        new PropertyMetadata(false));

        /// <summary>
        /// The value itself is never read here. Every change, including one to null, makes sure the
        /// behaviour exists and calls its Initialize; setting the same value again raises no
        /// callback.
        /// </summary>
        public static readonly DependencyProperty FieldManagerProperty =
          DependencyProperty.RegisterAttached(
          "FieldManager", typeof(object), typeof(AddonerSetting),
          new PropertyMetadata(null, OnGmanagerChanged));
        public static object GetFieldManager(DependencyObject obj)
        {
            return obj.GetValue(FieldManagerProperty);
        }
        public static void SetFieldManager(DependencyObject obj, object value)
        {
            obj.SetValue(FieldManagerProperty, value);
        }

        public static bool GetVisibilityAddonerType(DependencyObject obj)
        {
            return (bool)obj.GetValue(VisibilityAddonerTypeProperty);
        }

        public static void SetVisibilityAddonerType(DependencyObject obj, bool value)
        {
            obj.SetValue(VisibilityAddonerTypeProperty, value);
        }
        public static bool GetEmplPanelButtonType(DependencyObject obj)
        {
            return (bool)obj.GetValue(EmplPanelButtonTypeProperty);
        }

        public static void SetEmplPanelButtonType(DependencyObject obj, bool value)
        {
            obj.SetValue(EmplPanelButtonTypeProperty, value);
        }

        public static bool GetOnlyVisibleType(DependencyObject obj)
        {
            return (bool)obj.GetValue(OnlyVisibleTypeProperty);
        }

        public static void SetOnlyVisibleType(DependencyObject obj, bool value)
        {
            obj.SetValue(OnlyVisibleTypeProperty, value);
        }

        private static void OnGmanagerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GetOrCreateColumnCollectionBehaviour(d).Initialize();
        }








        /// <summary>
        /// Registered under the name "AddonerSettingProperty" and typed as the behaviour; this slot
        /// holds the behaviour created for the element.
        /// </summary>
        public static readonly DependencyProperty AddonerSettingProperty = DependencyProperty.RegisterAttached("AddonerSettingProperty", typeof(AddonerDecoratorBahaviour), typeof(AddonerSetting), new UIPropertyMetadata(null));
        /// <summary>
        /// It defaults to false, and the callback runs only on a real change, so an element that
        /// never sets it true gets no overlay from this property.
        /// </summary>
        public static readonly DependencyProperty AddornersVisibleProperty = DependencyProperty.RegisterAttached("AddornersVisible", typeof(bool), typeof(AddonerSetting), new PropertyMetadata(false, OnAddornersVisibleChanged));
        /// <summary>
        /// A change only restyles an overlay that already exists; ShowAddoner also reads this value
        /// each time it builds one.
        /// </summary>
        public static readonly DependencyProperty AdornerStyleProperty = DependencyProperty.RegisterAttached("AdornerStyle", typeof(Style), typeof(AddonerSetting), new PropertyMetadata(null, OnAddonerStyleChanged));
        /// <summary>
        /// Holds the DisplayAdorner last built by ShowAddoner for the element; HideAddoner and
        /// OnAddonerStyleChanged find the overlay through it.
        /// </summary>
        public static readonly DependencyProperty AdonerProperty = DependencyProperty.RegisterAttached("Adoner", typeof(DisplayAdorner), typeof(AddonerSetting), new PropertyMetadata(null));




        public static bool GetAddornersVisible(DependencyObject obj)
        {
            return (bool)obj.GetValue(AddornersVisibleProperty);
        }

        public static void SetAddornersVisible(DependencyObject obj, bool value)
        {
            obj.SetValue(AddornersVisibleProperty, value);
        }
        private static void OnAddornersVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {


            bool Value = (bool)e.NewValue;

            // The behaviour is fetched first. On a fresh element set to true,
            // GetOrCreateColumnCollectionBehaviour already shows overlay A; ShowAddoner below then
            // removes A and adds overlay B, leaving one overlay.
            var beh = GetOrCreateColumnCollectionBehaviour(d);
            if (Value) ShowAddoner(d, beh);
            else HideAddoner(d);



        }



        public static Style GetAdornerStyle(DependencyObject obj)
        {

            return (Style)obj.GetValue(AdornerStyleProperty);
        }


        public static void SetAdornerStyle(DependencyObject obj, Style value)
        {
            obj.SetValue(AdornerStyleProperty, value);
        }

        private static void OnAddonerStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            var adorner = GetAdoner(d);
            if (adorner != null)
            {
                // A null new style is ignored, so the child keeps its previous style.
                if (e.NewValue != null)
                    adorner.SetChildStyle((Style)e.NewValue);
            }
        }

        public static DisplayAdorner GetAdoner(DependencyObject obj)
        {
            return (DisplayAdorner)obj.GetValue(AdonerProperty);
        }

        public static void SetAdoner(DependencyObject obj, DisplayAdorner value)
        {
            obj.SetValue(AdonerProperty, value);
        }

        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static AddonerDecoratorBahaviour GetAddonerDecoratorBahaviour(DependencyObject obj)
        {
            return (AddonerDecoratorBahaviour)obj.GetValue(AddonerSettingProperty);
        }
        /// <summary>
        /// The new behaviour is stored on the element, so later calls reuse it; a new one that sees
        /// AddornersVisible true also shows an overlay.
        /// </summary>
        private static AddonerDecoratorBahaviour GetOrCreateColumnCollectionBehaviour(DependencyObject source)
        {
            var Behaviour = GetAddonerDecoratorBahaviour(source);
            if (Behaviour == null)
            {
                var typedSource = source as UIElement;
                if (!(source is UIElement)) throw new Exception("This property can only be set on controls deriving DataGrid");

                Behaviour = new AddonerDecoratorBahaviour(typedSource as FrameworkElement);
                source.SetValue(AddonerSettingProperty, Behaviour);
                if (AddonerSetting.GetAddornersVisible(source)) ShowAddoner(source, Behaviour);
            }
            return Behaviour;
        }
        private static void ShowAddoner(DependencyObject source, AddonerDecoratorBahaviour beh)
        {
            var typedSource = source as UIElement;
            // Removing the previous overlay first means repeated calls replace the overlay rather
            // than stacking a second one.
            HideAddoner(source);
            UserControl UC = new UserControl();
            var AdonerStyle = AddonerSetting.GetAdornerStyle(source);
            // Being a local value, this red background takes precedence over any Background setter
            // in the AdornerStyle applied below.
            UC.Background = Brushes.Red;

            UC.SetValue(AddonerSetting.VisibilityAddonerTypeProperty, source.GetValue(AddonerSetting.VisibilityAddonerTypeProperty));
            UC.SetValue(AddonerSetting.EmplPanelButtonTypeProperty, source.GetValue(AddonerSetting.EmplPanelButtonTypeProperty));
            UC.SetValue(AddonerSetting.OnlyVisibleTypeProperty, source.GetValue(AddonerSetting.OnlyVisibleTypeProperty));

            var adorner = new DisplayAdorner(UC, typedSource);
            if (AdonerStyle != null) UC.Style = AdonerStyle;
            AdornerLayer adLayer = AdornerLayer.GetAdornerLayer(typedSource);
            // With no adorner layer above the element, for instance before it is placed in a
            // window, the overlay is not displayed but is still recorded in Adoner.
            adLayer?.Add(adorner);
            // The overlay's content binds against the behaviour's definition object, not the
            // element's inherited DataContext.
            UC.DataContext = beh.definition;
            AddonerSetting.SetAdoner(source, adorner);
        }
        /// <summary>
        /// Removes the overlay recorded in Adoner from the element's adorner layer when both exist;
        /// any exception from Remove is swallowed so hiding does not throw.
        /// </summary>
        private static void HideAddoner(DependencyObject source)
        {
            var typedSource = source as UIElement;
            var adorner = GetAdoner(source);
            if (adorner != null)
            {
                AdornerLayer adLayer = AdornerLayer.GetAdornerLayer(typedSource);
                if (adLayer != null)
                {
                    try
                    {
                        adLayer.Remove(adorner);
                    }
                    catch
                    {
                    }
                }
                adorner = null;
            }
        }


        /// <summary>
        /// Holds the value that the binding given to SetDefaultBinding supplies (the element's fallback
        /// binding shows it); each change asks the behaviour to apply its binding.
        /// </summary>
        public static readonly DependencyProperty DefaultBindingProperty =
            DependencyProperty.RegisterAttached(
            "DefaultBinding", typeof(string), typeof(AddonerSetting),
              new PropertyMetadata(null, OnBindingBaseChanged));






        public static readonly DependencyProperty ControlNameProperty = DependencyProperty.RegisterAttached("ControlName", typeof(string), typeof(AddonerSetting), new PropertyMetadata("", OnControlNameChanged));


        /// <summary>
        /// Returns the binding object attached to DefaultBinding, or null when none is set, not the
        /// value the binding currently supplies.
        /// </summary>
        public static BindingBase GetDefaultBinding(DependencyObject obj)
        {
            return BindingOperations.GetBindingBase(obj, DefaultBindingProperty);
        }

        public static void SetDefaultBinding(DependencyObject obj, BindingBase value)
        {
            BindingOperations.SetBinding(obj, DefaultBindingProperty, value);
        }

        /// <summary>
        /// Runs whenever the bound source yields a different string, so ApplyBinding is called
        /// again on each source update, not only once when the binding is set.
        /// </summary>
        private static void OnBindingBaseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GetOrCreateColumnCollectionBehaviour(d).ApplyBinding();
        }

        public static string GetControlName(DependencyObject obj)
        {
            return (string)obj.GetValue(ControlNameProperty);
        }

        public static void SetControlName(DependencyObject obj, string value)
        {
            obj.SetValue(ControlNameProperty, value);
        }

        /// <summary>
        /// A null new value reaches NameChanged as null; the callback runs only when the value
        /// differs from the current one, starting from the empty default.
        /// </summary>
        private static void OnControlNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GetOrCreateColumnCollectionBehaviour(d).NameChanged(e.NewValue as string);
        }
    }

}
