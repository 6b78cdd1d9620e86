/*
 * Draws a chart frame and sizes two bars from task values. DrawAxis turns the control's actual
 * size into an axis geometry (a vertical line, a baseline and one tick mark), recomputes the
 * scheduled and current bar widths from that size, and then ApplyCollors picks the current bar's
 * brush by comparing the two values within Precision. The constructor reruns DrawAxis whenever the
 * actual width or height changes, so layout drives most updates. A change to ScheuledTaskValue
 * resizes the scheduled bar by itself, using a smaller width factor, and recolors. Results are
 * exposed only through dependency properties such as AxisGeometry and the width properties.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CylaLia.PDC.UI.Controls.Chart {
  public partial class ChartControl : UserControl {
    public static readonly DependencyProperty NormativeBackgroundProperty = DependencyProperty.Register("NormativeBackground", typeof(Brush), typeof(ChartControl), new PropertyMetadata(Brushes.LightSkyBlue));
    /// <summary>
    /// Tolerance, in the same units as the task values, within which the current value counts as on
    /// schedule (see ApplyCollors).
    /// </summary>
    public static readonly DependencyProperty PrecisionProperty = DependencyProperty.Register("Precision", typeof(double), typeof(ChartControl), new PropertyMetadata(5.0));
    public static readonly DependencyProperty CurrentTaskBackgroundColorProperty = DependencyProperty.Register("CurrentTaskBackgroundColor", typeof(Brush), typeof(ChartControl), new PropertyMetadata(Brushes.Green));
    public static readonly DependencyProperty AccurateBarStatusColorProperty = DependencyProperty.Register("AccurateBarStatusColor", typeof(Brush), typeof(ChartControl), new PropertyMetadata(Brushes.Green));
    public static readonly DependencyProperty OverloadedBarStatusColorProperty = DependencyProperty.Register("OverloadedBarStatusColor", typeof(Brush), typeof(ChartControl), new PropertyMetadata(Brushes.Red));
    public static readonly DependencyProperty UnderLoadedBarStatusColorProperty = DependencyProperty.Register("UnderLoadedBarStatusColor", typeof(Brush), typeof(ChartControl), new PropertyMetadata(Brushes.Orange));
    public static readonly DependencyProperty BarHeightProperty = DependencyProperty.Register("BarHeight", typeof(double), typeof(ChartControl), new PropertyMetadata(10.0));
    public static readonly DependencyProperty AxisThicknessProperty = DependencyProperty.Register("AxisThickness", typeof(double), typeof(ChartControl), new PropertyMetadata(0.8));
    public static readonly DependencyProperty KeyPointThicknessProperty = DependencyProperty.Register("KeyPointThickness", typeof(double), typeof(ChartControl), new PropertyMetadata(1.5));
    /// <summary>
    /// Value that maps to the full main-bar width. Both width calculations divide by it, so a zero
    /// here can give infinite or NaN widths.
    /// </summary>
    public static readonly DependencyProperty WholeTaskProperty = DependencyProperty.Register("WholeTask", typeof(double), typeof(ChartControl), new PropertyMetadata(1000.0));
    public static readonly DependencyProperty CurrentTaskValueProperty = DependencyProperty.Register("CurrentTaskValue", typeof(double), typeof(ChartControl), new PropertyMetadata(0.5, new PropertyChangedCallback(CurrentTaskValueChanged)));
    public static readonly DependencyProperty CurrentTaskWidthProperty = DependencyProperty.Register("CurrentTaskWidth", typeof(double), typeof(ChartControl), new PropertyMetadata(10.0));
    public static readonly DependencyProperty ScheduledTaskWidthProperty = DependencyProperty.Register("ScheduledTaskWidth", typeof(double), typeof(ChartControl), new PropertyMetadata(20.0));
    public static readonly DependencyProperty ScheuledTaskValueProperty = DependencyProperty.Register("ScheuledTaskValue", typeof(double), typeof(ChartControl), new PropertyMetadata(1.0, new PropertyChangedCallback(ScheuledTaskValueChanged)));
    /// <summary>
    /// Stays null until DrawAxis first runs.
    /// </summary>
    public static readonly DependencyProperty AxisGeometryProperty = DependencyProperty.Register("AxisGeometry", typeof(Geometry), typeof(ChartControl), new PropertyMetadata(null));

    public ChartControl() {
      InitializeComponent();
      // Listeners are added on this instance for the read-only ActualHeight and ActualWidth, so
      // every resize reruns DrawAxis, which also recomputes the bar widths and the color.
      DependencyPropertyDescriptor.FromProperty(FrameworkElement.ActualHeightProperty, typeof(UserControl)).AddValueChanged(this, (s, e) => {
        DrawAxis();
      });
      DependencyPropertyDescriptor.FromProperty(FrameworkElement.ActualWidthProperty, typeof(UserControl)).AddValueChanged(this, (s, e) => {
        DrawAxis();
      });
    }

    public Brush NormativeBackground {
      get => (Brush)GetValue(NormativeBackgroundProperty);
      set => SetValue(NormativeBackgroundProperty, value);
    }

    public double Precision {
      get => (double)GetValue(PrecisionProperty);
      set => SetValue(PrecisionProperty, value);
    }

    public Brush CurrentTaskBackgroundColor {
      get => (Brush)GetValue(CurrentTaskBackgroundColorProperty);
      set => SetValue(CurrentTaskBackgroundColorProperty, value);
    }

    public Brush AccurateBarStatusColor {
      get => (Brush)GetValue(AccurateBarStatusColorProperty);
      set => SetValue(AccurateBarStatusColorProperty, value);
    }

    public Brush OverloadedBarStatusColor {
      get => (Brush)GetValue(OverloadedBarStatusColorProperty);
      set => SetValue(OverloadedBarStatusColorProperty, value);
    }

    public Brush UnderLoadedBarStatusColor {
      get => (Brush)GetValue(UnderLoadedBarStatusColorProperty);
      set => SetValue(UnderLoadedBarStatusColorProperty, value);
    }

    public double BarHeight {
      get => (double)GetValue(BarHeightProperty);
      set => SetValue(BarHeightProperty, value);
    }

    public double AxisThickness {
      get => (double)GetValue(AxisThicknessProperty);
      set => SetValue(AxisThicknessProperty, value);
    }

    public double KeyPointThickness {
      get => (double)GetValue(KeyPointThicknessProperty);
      set => SetValue(KeyPointThicknessProperty, value);
    }

    public double WholeTask {
      get => (double)GetValue(WholeTaskProperty);
      set => SetValue(WholeTaskProperty, value);
    }

    public double CurrentTaskValue {
      get => (double)GetValue(CurrentTaskValueProperty);
      set => SetValue(CurrentTaskValueProperty, value);
    }

    public double CurrentTaskWidth {
      get => (double)GetValue(CurrentTaskWidthProperty);
      set => SetValue(CurrentTaskWidthProperty, value);
    }

    public double ScheduledTaskWidth {
      get => (double)GetValue(ScheduledTaskWidthProperty);
      set => SetValue(ScheduledTaskWidthProperty, value);
    }

    public double ScheuledTaskValue {
      get => (double)GetValue(ScheuledTaskValueProperty);
      set => SetValue(ScheuledTaskValueProperty, value);
    }

    public void ApplyCollors() {
      // With Precision 5 and scheduled 100: a current value of 94 is underloaded (94 + 5 < 100),
      // 106 is overloaded (106 - 5 > 100), and 95 through 105 get NormativeBackground. The
      // defaults (0.5 against 1.0) land in the normative band.
      if (CurrentTaskValue + Precision < ScheuledTaskValue)
        CurrentTaskBackgroundColor = UnderLoadedBarStatusColor;
      else if (CurrentTaskValue - Precision > ScheuledTaskValue)
        CurrentTaskBackgroundColor = OverloadedBarStatusColor;
      else
        CurrentTaskBackgroundColor = NormativeBackground;
    }

    public Geometry AxisGeometry {
      get => (Geometry)GetValue(AxisGeometryProperty);
      set => SetValue(AxisGeometryProperty, value);
    }

    /// <summary>
    /// Only casts the sender. A new CurrentTaskValue does not by itself change CurrentTaskWidth or
    /// the color; those refresh on the next DrawAxis or scheduled-value change.
    /// </summary>
    private static void CurrentTaskValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs eva) {
      var thisControl = (ChartControl)obj;
    }

    private static void ScheuledTaskValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs eva) {
      var thisControl = (ChartControl)obj;
      // Takes 75% of the drawable width (actual width minus 10). For example, a width of 210 gives
      // 150.
      double WidthOfMainBar = (thisControl.ActualWidth - 10.0) * 0.75;

      double dg = (double)eva.NewValue;
      // Values above WholeTask take the full bar. Otherwise the width is proportional: 500 of 1000
      // at width 210 gives 150 * 500 / 1000 = 75.
      if (dg > thisControl.WholeTask) {
        thisControl.ScheduledTaskWidth = WidthOfMainBar;
      }
      else {
        thisControl.ScheduledTaskWidth = (double)eva.NewValue * WidthOfMainBar / thisControl.WholeTask;
      }
      // Recolors because the comparison against the scheduled value has changed.
      thisControl.ApplyCollors();
    }

    internal void DrawAxis() {
      // The axis runs down x = 5 from the top to 15 units above the bottom, then right to 10 units
      // short of the right edge. The tick sits at 90% of that drawable width.
      Point orgPoint = new Point(5.0, 0.0);
      Point lineEnd = new Point(5.0, ActualHeight - 15.0);
      Point transEnd = new Point(ActualWidth - 10.0, lineEnd.Y);
      Point collorChangePoint = new Point((ActualWidth - 10.0) * 0.9, 0.0);
      PathSegmentCollection segments = new PathSegmentCollection();
      // Starts with a zero-length segment back to the start point.
      segments.Add(new LineSegment(orgPoint, true));
      segments.Add(new LineSegment(lineEnd, true));
      segments.Add(new LineSegment(transEnd, true));
      // Moves without stroking to just below the baseline, then strokes a tick of length 4 ×
      // AxisThickness across it. With 0.8 and height 100, it runs from y 86.6 to 83.4.
      segments.Add(new LineSegment(new Point(collorChangePoint.X, ActualHeight - (15.0 - AxisThickness * 2.0)), false));
      segments.Add(new LineSegment(new Point(collorChangePoint.X, ActualHeight - (15.0 + AxisThickness * 2.0)), true));

      // Here the main bar is 82% of the drawable width: a width of 210 gives 164. Before the first
      // layout ActualWidth is 0, so this is negative until a resize reruns the method.
      double WidthOfMainBar = (ActualWidth - 10.0) * 0.82;

      // On exact equality the full width is used directly; this also covers both values being
      // zero, where the division would give NaN.
      if (ScheuledTaskValue == WholeTask) {
        ScheduledTaskWidth = WidthOfMainBar;
      }
      else {
        ScheduledTaskWidth = ScheuledTaskValue * WidthOfMainBar / WholeTask;
      }

      // Past the whole task, the current bar is scaled from the scheduled bar and capped at the
      // drawable width. With scheduled 1000 (164 wide), current 1200 gives 196.8, and 1500 gives
      // 246, capped to 200. A scheduled value of 0 gives infinity, which is also capped.
      if (CurrentTaskValue > WholeTask) {
        CurrentTaskWidth = ScheduledTaskWidth * (CurrentTaskValue / ScheuledTaskValue);
        if (CurrentTaskWidth > ActualWidth - 10.0)
          CurrentTaskWidth = ActualWidth - 10.0;
      }
      else { 
        // Proportional width: 500 of 1000 at width 210 gives 82.
        CurrentTaskWidth = CurrentTaskValue * WidthOfMainBar / WholeTask;
      }

      // Runs after the widths are set, so color and sizes reflect the same values.
      ApplyCollors();

      PathGeometry axisGeometry = new PathGeometry {
        Figures = new PathFigureCollection {
          new PathFigure {
            StartPoint = orgPoint,
            Segments = segments,
            IsClosed = false
          }
        }
      };

      // A new geometry object is assigned on each call, so bindings to AxisGeometry see a change
      // every time.
      AxisGeometry = axisGeometry;
    }
  }
}
