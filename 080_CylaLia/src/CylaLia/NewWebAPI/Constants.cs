/*
 * Holds shared string keys as static members, used without creating an instance.
 */
namespace CylaLia.NewWebAPI
{
    public class Constants
    {
        public Constants()
        {
        }
        public static string MainWorkspace = "WS:MainWorkspace";
        public static string Connection = "Connection";
        public static string WorkflowWorkItem = "Workflow:WorkItem";
        /// <summary>
        /// Unlike the fields above, a const is fixed at compile time and cannot be reassigned.
        /// </summary>
        public const string AppDescription = "App:description";
    }
}
