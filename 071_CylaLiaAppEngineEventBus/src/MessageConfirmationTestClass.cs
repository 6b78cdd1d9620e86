/*
 * Keeps a process-wide map from message ID to the step names recorded for it, and reports either a
 * step count or the step list per ID. Touch records nothing while Disabled is true, which is its
 * starting value.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.AppEngine.EventBus
{
    public class MessageConfirmationTestClass
    {
        public static void Touch(string messageID,string StepName)
        {
            if (Disabled)
                return;

            // The first Touch for an ID creates its entry. Duplicate step names are appended
            // again, so two Touch calls with step "A" give a count of 2.
            keyValuePairs.GetOrAdd(messageID, new MessageInfo() {  MessageID=messageID }).Touch(StepName);
        }
        public static bool Disabled=true;
        private static ConcurrentDictionary<string, MessageInfo> keyValuePairs = new ConcurrentDictionary<string, MessageInfo>();

        public static IList<Tuple<string, int>> GetStatistisc()
        {
            return keyValuePairs.Values.Select(p => new Tuple<string, int>(p.MessageID, p.ConfirmationsSteps.Count)).ToList();
        }
        public static IList<Tuple<string, IEnumerable<string>>> GetDetails()
        {
            return keyValuePairs.Values.Select(p => new Tuple<string, IEnumerable<string>>(p.MessageID, p.ConfirmationsSteps)).ToList();
        }
    }
}
