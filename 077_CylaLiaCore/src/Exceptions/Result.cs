/*
 * Collects an operation's errors and warnings in one list, and only entries that are not warnings
 * make the outcome fail. Results can be merged with Combine. Register writes each entry on its own
 * line, after an optional header, and passes the text to ExceptionHandler.RegisterError.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CylaLia.Core.Exceptions
{
    public class Result
    {
        public bool Success
        {
            get
            {
                // A null list or one holding only warnings still counts as successful, so a single
                // warning with no errors gives true.
                if (Errors == null || Errors.Count(p => !p.IsWarning) == 0)
                {
                    return true;
                }
                return false;
            }
        }

        public int Count
        {
            get
            {
                if (Errors == null)
                {
                    return 0;
                }
                return Errors.Count;
            }
        }

        public List<Error> Errors { get; set; }

        public static Result OK
        {
            // Each read builds a new empty instance, so adding entries to one OK result never
            // affects another caller.
            get { return new Result(); }
        }

        public Result()
        {
            Errors = new List<Error>();
        }

        public Result(string message, int? code = null, bool warning = false)
        {
            Errors = new List<Error> { new Error(code, message, warning) };
        }

        public List<Error> GetWarnings()
        {
            return Errors == null ? new List<Error>() : Errors.Where(p => p.IsWarning).ToList();
        }

        /// <summary>
        /// Errors must not be null here, because the list is used directly.
        /// </summary>
        public void Add(Error error)
        {
            Errors.Add(error);
        }

        public void Register(string header = "")
        {
            var content = new StringBuilder();
            if (!string.IsNullOrEmpty(header))
            {
                content.AppendLine(header);
            }

            foreach (var error in Errors)
            {
                if (error.Code.HasValue)
                {
                    // An entry with a code prints as "Error- (5) message", and one without a code
                    // leaves out the part in brackets.
                    content.AppendLine(string.Format("{2}- ({0}) {1}", error.Code, error.Message, error.IsWarning ? "Warning" : "Error"));
                }
                else
                {
                    content.AppendLine(string.Format("{0}- {1}", error.IsWarning ? "Warning" : "Error", error.Message));
                }
            }
            ExceptionHandler.RegisterError(content.ToString(),true);
        }

        public void Combine(Result result)
        {
            // The other result's entries go after the existing ones in their own order, and
            // duplicates are kept.
            Errors.AddRange(result.Errors);
        }
    }
}
