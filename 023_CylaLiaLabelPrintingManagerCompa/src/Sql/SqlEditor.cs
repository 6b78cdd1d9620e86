/*
 * Keeps the plain text of a RichTextBox and a bindable string property in step in both directions,
 * and re-colours the box by rebuilding its document as one paragraph of runs from SqlTokenizer.
 * Each box gets a private state object the first time the property is coerced or set. That state
 * holds a Suppress flag and a 250 ms debounce timer. Typing pushes the text to the binding right
 * away and restarts the timer; highlighting runs only once the timer fires. Every programmatic
 * rebuild sets Suppress, so the TextChanged and property callbacks it triggers do not echo back
 * into each other.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Sql
{
    public static class SqlEditor
    {
        /// <summary>
        /// Binds two-way by default so a plain binding in XAML pushes edits back to the view model;
        /// the final true disables data-binding updates on animation, and only string values are
        /// expected. The coerce callback runs for every value the binding sets, also one equal to
        /// the default, so the box is wired even when no change callback fires.
        /// </summary>
        public static readonly DependencyProperty SqlTextProperty =
            DependencyProperty.RegisterAttached(
                "SqlText", typeof(string), typeof(SqlEditor),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault | FrameworkPropertyMetadataOptions.Journal,
                    OnSqlTextChanged, CoerceSqlText, true));

        /// <summary>
        /// Only wires the box up through GetState and passes the value through unchanged, so the
        /// first binding hooks TextChanged even when the value equals the default null.
        /// </summary>
        private static object CoerceSqlText(DependencyObject d, object value)
        {
            var rtb = d as RichTextBox;
            if (rtb != null) GetState(rtb);
            return value;
        }

        public static string GetSqlText(DependencyObject d)
        {
            return (string)d.GetValue(SqlTextProperty);
        }

        public static void SetSqlText(DependencyObject d, string value)
        {
            d.SetValue(SqlTextProperty, value);
        }

        private static readonly DependencyProperty StateProperty =
            DependencyProperty.RegisterAttached("State", typeof(EditorState), typeof(SqlEditor), new PropertyMetadata(null));

        /// <summary>
        /// Suppress is true while this code itself is changing the document or the property; the
        /// handlers return early while it is set, which stops the two directions of sync from
        /// feeding each other.
        /// </summary>
        private sealed class EditorState
        {
            public bool Suppress;
            public DispatcherTimer DebounceTimer;
        }

        /// <summary>
        /// Creates the state at most once per box, because the null check and the attached store
        /// make later calls return the same instance; TextChanged is therefore subscribed only
        /// once.
        /// </summary>
        private static EditorState GetState(RichTextBox rtb)
        {
            var state = (EditorState)rtb.GetValue(StateProperty);
            if (state == null)
            {
                state = new EditorState();
                rtb.SetValue(StateProperty, state);
                rtb.TextChanged += OnTextChanged;
                // Background priority lets the tick wait behind input and rendering, so
                // highlighting runs after typing has been handled.
                state.DebounceTimer = new DispatcherTimer(DispatcherPriority.Background, rtb.Dispatcher)
                {
                    Interval = TimeSpan.FromMilliseconds(250)
                };
                // Stopping first makes each burst of typing produce a single re-highlight, 250 ms
                // after the last keystroke.
                state.DebounceTimer.Tick += (s, e) =>
                {
                    state.DebounceTimer.Stop();
                    Rehighlight(rtb);
                };
            }
            return state;
        }

        /// <summary>
        /// Applies a value coming from the binding to the document; it is skipped when this class
        /// is the one setting the property.
        /// </summary>
        private static void OnSqlTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var rtb = d as RichTextBox;
            if (rtb == null) return;
            var state = GetState(rtb);
            if (state.Suppress) return;
            var newText = (e.NewValue as string) ?? string.Empty;
            var currentText = GetPlainText(rtb);
            // Skips the rebuild when the box already shows this text, which avoids resetting runs
            // and caret for a value that round-tripped from typing.
            if (currentText == newText) return;

            state.Suppress = true;
            try
            {
                rtb.Document.Blocks.Clear();
                rtb.Document.Blocks.Add(BuildParagraph(newText));
            }
            finally
            {
                state.Suppress = false;
            }
        }

        /// <summary>
        /// Pushes each edit to SqlText at once but leaves the colouring to the timer. Suppress
        /// makes OnSqlTextChanged ignore the echo, so the document is not rebuilt under the caret
        /// while the user types.
        /// </summary>
        private static void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var rtb = (RichTextBox)sender;
            var state = GetState(rtb);
            if (state.Suppress) return;

            state.Suppress = true;
            try
            {
                var text = GetPlainText(rtb);
                if (GetSqlText(rtb) != text)
                {
                    SetSqlText(rtb, text);
                }
            }
            finally
            {
                state.Suppress = false;
            }

            // Stop then Start resets the countdown, so only a pause of 250 ms in typing lets
            // Rehighlight run.
            state.DebounceTimer.Stop();
            state.DebounceTimer.Start();
        }

        /// <summary>
        /// Re-colours by throwing away all blocks and rebuilding them from the current plain text.
        /// The caret is restored by character count, because the old TextPointers are no longer
        /// valid after the rebuild. Without Suppress here, the rebuild's own TextChanged would
        /// restart the timer and highlight again every 250 ms.
        /// </summary>
        private static void Rehighlight(RichTextBox rtb)
        {
            var state = GetState(rtb);
            if (state.Suppress) return;

            var text = GetPlainText(rtb);
            // The offset is the length of the text before the caret, e.g. 3 for a caret after
            // "SEL" in "SELECT a"; MoveByOffset finds the same 3 characters in the new runs.
            var caretOffset = GetOffset(rtb.Document.ContentStart, rtb.CaretPosition);

            state.Suppress = true;
            try
            {
                rtb.Document.Blocks.Clear();
                rtb.Document.Blocks.Add(BuildParagraph(text));

                var newPos = MoveByOffset(rtb.Document.ContentStart, caretOffset);
                if (newPos != null) rtb.CaretPosition = newPos;
            }
            finally
            {
                state.Suppress = false;
            }
        }

        /// <summary>
        /// Sets both the document and the bound property in one step. Because the timer is stopped
        /// and Suppress is held, neither callback reacts and no pending re-highlight overwrites the
        /// new text; a null text becomes an empty string.
        /// </summary>
        public static void ReplaceText(RichTextBox rtb, string newText)
        {
            if (rtb == null) return;
            var state = GetState(rtb);
            state.DebounceTimer.Stop();
            state.Suppress = true;
            try
            {
                rtb.Document.Blocks.Clear();
                rtb.Document.Blocks.Add(BuildParagraph(newText ?? string.Empty));
                SetSqlText(rtb, newText ?? string.Empty);
            }
            finally
            {
                state.Suppress = false;
            }
        }

        /// <summary>
        /// TextRange.Text ends the last paragraph with a line break, e.g. "abc\r\n" for a box
        /// showing abc. Only that one break is removed, so comparisons with the bound string line
        /// up.
        /// </summary>
        private static string GetPlainText(RichTextBox rtb)
        {
            var range = new TextRange(rtb.Document.ContentStart, rtb.Document.ContentEnd);
            string text = range.Text ?? string.Empty;
            if (text.EndsWith("\r\n")) text = text.Substring(0, text.Length - 2);
            else if (text.EndsWith("\n") || text.EndsWith("\r")) text = text.Substring(0, text.Length - 1);
            return text;
        }

        /// <summary>
        /// Zero margin drops the default paragraph spacing. Empty text gives an empty paragraph
        /// with no runs.
        /// </summary>
        private static Paragraph BuildParagraph(string text)
        {
            var p = new Paragraph();
            p.Margin = new Thickness(0);
            if (string.IsNullOrEmpty(text))
                return p;

            foreach (var token in SqlTokenizer.Tokenize(text))
            {
                var run = new Run(token.Value);
                if (token.Foreground != null) run.Foreground = token.Foreground;
                if (token.Bold) run.FontWeight = FontWeights.Bold;
                if (token.Italic) run.FontStyle = FontStyles.Italic;
                p.Inlines.Add(run);
            }
            return p;
        }

        /// <summary>
        /// Counts characters the same way GetPlainText does, so the offset matches positions in the
        /// plain text.
        /// </summary>
        private static int GetOffset(TextPointer start, TextPointer position)
        {
            if (start == null || position == null) return 0;
            var range = new TextRange(start, position);
            return range.Text.Length;
        }

        /// <summary>
        /// Walks forward through text runs, spending up to the remaining count in each, and steps
        /// over element boundaries where no text run starts.
        /// </summary>
        private static TextPointer MoveByOffset(TextPointer start, int offset)
        {
            var pp = start;
            int remaining = offset;
            while (pp != null && remaining > 0)
            {
                int runLen = pp.GetTextRunLength(LogicalDirection.Forward);
                if (runLen > 0)
                {
                    int step = Math.Min(runLen, remaining);
                    pp = pp.GetPositionAtOffset(step, LogicalDirection.Forward);
                    remaining -= step;
                }
                else
                {
                    var next = pp.GetNextContextPosition(LogicalDirection.Forward);
                    if (next == null) break;
                    pp = next;
                }
            }
            // When the walk stops early, the caret lands at the last position reached instead of
            // failing.
            return pp ?? start.DocumentEnd;
        }
    }
}
