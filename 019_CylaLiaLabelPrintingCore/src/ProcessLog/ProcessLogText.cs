namespace CylaLia.LabelPrinting.Core.ProcessLog
{
    /// <summary>
    /// Sizing of step text for CSV files.
    /// </summary>
    public static class ProcessLogText
    {
        /// <summary>The longest step name written.</summary>
        public const int MaxStep = 120;

        /// <summary>The longest detail written.</summary>
        public const int MaxDetail = 500;

        private const string Ellipsis = "...";

        /// <summary>
        /// A reason detail: whitespace runs become one space so a multi-line message
        /// stays on one row.
        /// </summary>
        public static string Detail(string text)
        {
            return Fit(Flatten(text), MaxDetail);
        }

        /// <summary>A step name, collapsed to one line like a detail and bounded the same way.</summary>
        public static string Step(string text)
        {
            return Fit(Flatten(text), MaxStep);
        }

        private static string Flatten(string text)
        {
            // Null becomes an empty string, so a missing detail is written as an empty field.
            if (string.IsNullOrEmpty(text)) return string.Empty;

            System.Text.StringBuilder flat = new System.Text.StringBuilder(text.Length);
            bool lastWasSpace = false;
            foreach (char c in text)
            {
                // Only these four characters count as whitespace; other whitespace characters are
                // kept.
                bool isSpace = c == ' ' || c == '\t' || c == '\r' || c == '\n';
                if (isSpace)
                {
                    // Leading whitespace is dropped because nothing has been appended yet, and
                    // each run becomes one space.
                    if (!lastWasSpace && flat.Length > 0) flat.Append(' ');
                    lastWasSpace = true;
                }
                else
                {
                    flat.Append(c);
                    lastWasSpace = false;
                }
            }

            while (flat.Length > 0 && flat[flat.Length - 1] == ' ') flat.Length--;
            return flat.ToString();
        }

        private static string Fit(string text, int limit)
        {
            // Text at the limit is kept whole. A 130-character step with limit 120 becomes its
            // first 117 characters plus "...", 120 in all.
            return text.Length > limit ? text.Substring(0, limit - Ellipsis.Length) + Ellipsis : text;
        }
    }
}
