using System;

namespace CylaLia.LabelPrinting.API.Utilities
{
    /// <summary>
    /// Turns a failure into a message that can be delivered to a caller.
    /// It takes the innermost exception's message when that one is not blank.
    /// </summary>
    public static class FaultText
    {
        /// <summary>
        /// The most specific message anywhere in the failure's chain, or null when there is no failure at all.
        /// </summary>
        public static string Of(Exception? failure)
        {
            if (failure == null) return null;

            Exception root = Innermost(failure);

            // Falls back to the outer message when the innermost one is blank, e.g. an
            // AggregateException wrapping an exception with an empty message.
            return string.IsNullOrWhiteSpace(root.Message) ? failure.Message : root.Message;
        }

        private static Exception Innermost(Exception failure)
        {
            // A Task reports its faults as an AggregateException, whose own message is blank.
            if (failure is AggregateException aggregate)
            {
                AggregateException flattened = aggregate.Flatten();

                // An aggregate with no inner exceptions falls through to the InnerException chain
                // and, failing that, is its own root.
                if (flattened.InnerExceptions.Count > 0)
                    return Innermost(flattened.InnerExceptions[0]);
            }

            return failure.InnerException == null ? failure : Innermost(failure.InnerException);
        }
    }
}
