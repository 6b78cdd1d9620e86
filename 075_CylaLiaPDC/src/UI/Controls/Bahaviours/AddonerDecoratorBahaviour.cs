/*
 * Binds a WPF element to a field representation, looked up by the name held in the element's
 * AddonerSetting.ControlNameProperty attached property. The binding is rebuilt whenever the
 * subscribed representation reports a change to Default or Definition. The constructor runs
 * Initialize at once, and NameChanged swaps in another representation and moves the
 * PropertyChanged subscription with it. ApplyBinding is the shared step: it picks either a
 * self-binding to the element's DefaultBindingProperty or the representation's own binding, then
 * applies it by element type. TextBlock and TextBox get text; Button gets command, visibility,
 * tooltip, brush and icon; CheckBox and other toggle buttons get visibility.
 */
namespace CylaLia.PDC.UI.Controls.Bahaviours
{
    using System;
    using System.CodeDom;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using CylaLia.PDC.Data.Model;
    using CylaLia.PDC.Data.Model.FieldsManager;

    public class AddonerDecoratorBahaviour
    {
        /// <summary>
        /// The element being decorated. It is fixed at construction and is the target, binding
        /// source and resource scope for everything set here.
        /// </summary>
        internal readonly FrameworkElement AddonedElement;

        /// <summary>
        /// Current representation for the element's control name. It stays null when
        /// BaseModel.FManager is null or no representation is returned, and ApplyBinding then
        /// treats the element as being in default mode.
        /// </summary>
        internal FieldRepresentation definition { get; set; }

        /// <summary>
        /// Initialize runs here, so the control name attached property is read once, at
        /// construction; later renames reach this object only through NameChanged.
        /// </summary>
        public AddonerDecoratorBahaviour(FrameworkElement addonedElement)
        {
            this.AddonedElement = addonedElement;

            this.Initialize();
        }

        public void Initialize()
        {
            if (BaseModel.FManager != null)
            {
                // The as cast yields null when the attached property holds no string, and that
                // null is passed to the lookup unchanged.
                string name = this.AddonedElement.GetValue(AddonerSetting.ControlNameProperty) as string;

                this.definition = BaseModel.FManager.GetFieldRepresentation(name);

                this.ApplyBinding();

                // Detaching before attaching keeps a repeated Initialize on the same definition
                // from subscribing twice. A null result from GetFieldRepresentation is not
                // subscribed to.
                if (definition != null)
                {
                    definition.PropertyChanged -= OnDefinitionChanged;

                    definition.PropertyChanged += OnDefinitionChanged;
                }
            }
        }

        /// <summary>
        /// Unsubscribing comes before the lookup so the old representation stops driving this
        /// element. When BaseModel.FManager is null, the old reference is kept, unsubscribed, and
        /// the current bindings stay in place.
        /// </summary>
        public void NameChanged(string newname)
        {
            if (definition != null)
            {
                definition.PropertyChanged -= OnDefinitionChanged;
            }

            if (BaseModel.FManager != null)
            {
                this.definition = BaseModel.FManager.GetFieldRepresentation(newname);

                this.ApplyBinding();

                if (definition != null)
                {
                    definition.PropertyChanged += OnDefinitionChanged;
                }
            }
        }

        void OnDefinitionChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only these two property names rebuild the binding; any other name, including a null
            // or empty one, is ignored.
            if (e.PropertyName == "Default"
                || e.PropertyName == "Definition")
            {
                this.ApplyBinding();
            }
        }

        /// <summary>
        /// Called from Initialize, NameChanged and change notifications. Each call sets the same
        /// dependency properties again, so it replaces earlier bindings rather than adding to them.
        /// </summary>
        internal void ApplyBinding()
        {
            Binding binding = null;

            // Default mode: no representation, or one flagged Default, falls back to the element's
            // own DefaultBindingProperty value.
            if (definition == null || definition.Default)
            {
                // In default mode an addInfo text block shrinks to height 1. Going by element
                // Name, addInfo2, addInfo3 and addInfo4 are indented 20, 40 and 60 units from the
                // left, and any other name keeps its margin.
                if (AddonedElement is TextBlock && ((AddonedElement.GetValue(AddonerSetting.ControlNameProperty) as string).Contains("addInfo")))
                {
                    (AddonedElement as TextBlock).Height = 1;
                    if ((AddonedElement as TextBlock).Name == "addInfo2") {
                        (AddonedElement as TextBlock).Margin = new Thickness(20, 0, 0, 0);
                    }
                    if ((AddonedElement as TextBlock).Name == "addInfo3")
                    {
                        (AddonedElement as TextBlock).Margin = new Thickness(40, 0, 0, 0);
                    }
                    if ((AddonedElement as TextBlock).Name == "addInfo4")
                    {
                        (AddonedElement as TextBlock).Margin = new Thickness(60, 0, 0, 0);
                    }
                }
                binding = new Binding();
                binding.Source = AddonedElement;

                // A PropertyPath built from a dependency property has the path text "(0)". The
                // checks below use that text to recognise this default self-binding.
                binding.Path = new PropertyPath(AddonerSetting.DefaultBindingProperty);
            }
            else
            {
                // Non-default mode takes the representation's binding; a null result skips every
                // type-specific step below.
                binding = this.definition.GetBinding(false);
            }

            if (binding != null)
            {
                if (AddonedElement is TextBlock)
                {
                     // The test uses the attached control name, while the margins below key on the
                     // element Name. Only a non-default binding restores the layout: height 20 and
                     // zero margins for addInfo2 to addInfo4, undoing the default-mode settings.
                     if((AddonedElement.GetValue(AddonerSetting.ControlNameProperty) as string).Contains("addInfo") && binding.Path.Path != "(0)") {
                        (AddonedElement as TextBlock).Height = 20;
                        if ((AddonedElement as TextBlock).Name == "addInfo2") {
                            (AddonedElement as TextBlock).Margin = new Thickness(0, 0, 0, 0);
                        }
                        if ((AddonedElement as TextBlock).Name == "addInfo3")
                        {
                            (AddonedElement as TextBlock).Margin = new Thickness(0, 0, 0, 0);
                        }
                        if ((AddonedElement as TextBlock).Name == "addInfo4")
                        {
                            (AddonedElement as TextBlock).Margin = new Thickness(0, 0, 0, 0);
                        }
                    }
                    AddonedElement.SetBinding(TextBlock.TextProperty, binding);
                }

                if (AddonedElement is TextBox)
                {
                    AddonedElement.SetBinding(TextBox.TextProperty, binding);
                }

                if (AddonedElement is Button)
                {

                    // A path of exactly Hidden or Visible is treated as a visibility setting
                    // rather than a command.
                    if (binding.Path.Path == "Hidden" || binding.Path.Path == "Visible")
                    {
                        AddonedElement.SetBinding(Button.VisibilityProperty, binding);
                    }
                    else
                    if (binding.Path.Path != "(0)")
                    {
                        // Any other non-default path is used as a command name. The same text also
                        // finds the button's definition by matching its Command value, and the
                        // first match is taken.
                        AddonedElement.SetBinding(Button.CommandProperty, binding);
                       
                    if (!string.IsNullOrEmpty(AddonedElement.Name))
                    {
                        // Buttons whose Name is in employeePanelButtonsNames are looked up in the
                        // employee panel definitions, all others in the general definitions.
                        // CommandParameter and BorderBrush bind to paths from the definition. The
                        // icon is a Canvas resource found by key from the element, painted onto
                        // the Rectangle that serves as the button content.
                        if (FieldRepresentation.employeePanelButtonsNames.Contains(AddonedElement.Name))
                        {
                            var kvp = FieldManager.ButtonEmployeePanelDefinitions.Where(p => p.Value.Command == binding.Path.Path).FirstOrDefault();

                            AddonedElement.ToolTip = kvp.Value.ToolTip;
                            Binding bindingParam = new Binding(kvp.Value.CommandParam);

                            Binding bindingBrush = new Binding(kvp.Value.BrushBind);

                            AddonedElement.SetBinding(Button.CommandParameterProperty, bindingParam);

                            AddonedElement.SetBinding(Control.BorderBrushProperty, bindingBrush);
                            
                            ((AddonedElement as Button).Content as Rectangle).Fill = new VisualBrush((Canvas)AddonedElement.FindResource(kvp.Value.Icon));
                        }
                        else
                        {
                            var kvp = FieldManager.ButtonDefinitions.Where(p => p.Value.Command == binding.Path.Path).FirstOrDefault();

                            AddonedElement.ToolTip = kvp.Value.ToolTip;
                            Binding bindingParam = new Binding(kvp.Value.CommandParam);
                            Binding bindingBrush = new Binding(kvp.Value.BrushBind);

                            AddonedElement.SetBinding(Button.CommandParameterProperty, bindingParam);

                            AddonedElement.SetBinding(Control.BorderBrushProperty, bindingBrush);

                            ((AddonedElement as Button).Content as Rectangle).Fill = new VisualBrush((Canvas)AddonedElement.FindResource(kvp.Value.Icon));

                            // The content rectangle is named only for the OpenWeightWizard command
                            // and reset to an empty name for any other, so a rebound button drops
                            // the old name.
                            if(binding.Path.Path == "OpenWeightWizard") {
                                ((AddonedElement as Button).Content as Rectangle).Name = "Rectangle_WeightWizard";
                            }
                            else {
                                ((AddonedElement as Button).Content as Rectangle).Name = "";
                            }
                        }
                    }
                    }

                    // In default mode the definition is found with the button's own Name as the
                    // key. The command binding goes through BaseCommandConverter instead of coming
                    // from the "(0)" binding above.
                    if (definition == null || definition.Default)
                    {
                        if (!string.IsNullOrEmpty(AddonedElement.Name))
                        {
                            if (FieldRepresentation.employeePanelButtonsNames.Contains(AddonedElement.Name))
                            {
                                var row = FieldManager.ButtonEmployeePanelDefinitions[AddonedElement.Name];

                                AddonedElement.ToolTip = row.ToolTip;

                                Binding bindCommand = new Binding(row.Command);
                                bindCommand.Converter = new BaseCommandConverter();
                                AddonedElement.SetBinding(Button.CommandProperty, bindCommand);

                                Binding bindingParam = new Binding(row.CommandParam);
                                Binding bindingBrush = new Binding(row.BrushBind);

                                AddonedElement.SetBinding(Button.CommandParameterProperty, bindingParam);

                                AddonedElement.SetBinding(Control.BorderBrushProperty, bindingBrush);
                                
                                ((AddonedElement as Button).Content as Rectangle).Fill = new VisualBrush((Canvas)AddonedElement.FindResource(row.Icon));
                            }
                            else
                            {
                                var row = FieldManager.ButtonDefinitions[AddonedElement.Name];

                                AddonedElement.ToolTip = row.ToolTip;

                                Binding bindCommand = new Binding(row.Command);
                                bindCommand.Converter = new BaseCommandConverter();
                                AddonedElement.SetBinding(Button.CommandProperty, bindCommand);

                                Binding bindingParam = new Binding(row.CommandParam);
                                Binding bindingBrush = new Binding(row.BrushBind);

                                AddonedElement.SetBinding(Button.CommandParameterProperty, bindingParam);

                                AddonedElement.SetBinding(Control.BorderBrushProperty, bindingBrush);

                                ((AddonedElement as Button).Content as Rectangle).Fill = new VisualBrush((Canvas)AddonedElement.FindResource(row.Icon));
                            }
                        }
                    }

                    // Every button ends with Visibility bound to the same binding, whichever
                    // branch ran above; in default mode that is the element's
                    // DefaultBindingProperty.
                    AddonedElement.SetBinding(Button.VisibilityProperty, binding);
                }
                // CheckBox derives from ToggleButton, so it must be tested first. It gets a fixed
                // Visibility instead of a binding: Hidden only for a path of Hidden, Visible
                // otherwise.
                if (AddonedElement is CheckBox)
                {

                    if (binding != null && binding.Path != null && binding.Path.Path == "Hidden")
                    {
                        AddonedElement.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.AddonedElement.Visibility = Visibility.Visible;
                    }
                }
                else if (AddonedElement is System.Windows.Controls.Primitives.ToggleButton)
                {
                    // Other toggle buttons bind Visibility directly to the chosen binding, with no
                    // path check.
                    AddonedElement.SetBinding(FrameworkElement.VisibilityProperty, binding);
                }
            }
        }
    }
}
