/*
 * Collects errors and warnings from operations into one list, in which only entries that are not
 * warnings make the outcome a failure. A result can be built empty, from one message, or by
 * merging other results, and Add and Join grow its list afterwards. Register formats every entry,
 * warnings included, into one text block that it passes to ExceptionHandler. ToString returns
 * "Success" or a shorter listing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace CylaLia.Core2.Exceptions
{

    public class Result
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<Error> _Errors;
        public bool Success
        {
            get
            {
                // Only non-warnings are counted, so a result that holds nothing but warnings still
                // succeeds. A null list, which the Errors setter allows, also counts as success.
                if (Errors == null || Errors.Count(p => !p.IsWarning) == 0)
                    return true;
                else return false;
            }
        }

        public int Count
        {
            get
            {
                if (Errors == null) return 0;
                else return Errors.Count;
            }
        }

        public List<Error> Errors { get => _Errors; set => _Errors = value; }

        public Result()
        {
            Errors = new List<Error>();
        }

        public Result(string error)
        {
            Errors = new List<Error>();
            Errors.Add(new Error(error));
        }

        public Result(params Result[] results)
        {
            // The errors of all given results are concatenated in argument order. Passing no
            // results gives an empty list.
            Errors = results.SelectMany(p => p.Errors).ToList();
        }
        /// <summary>
        /// Return Warninigs from Error list
        /// </summary>
        public List<Error> GetWarnings()
        {
            if (Errors == null) return new List<Error>();
            return Errors.Where(p => p.IsWarning).ToList();
        }

        /// <summary>
        /// Add Error; unless it is a warning, Success property will be false afterwards
        /// </summary>
        public void Add(Error error)
        {
            Errors.Add(error);
        }

        internal void Join(Result singleResult)
        {
            // Joining a result with no errors leaves this one unchanged.
            if (singleResult.Errors.Any())
                Errors.AddRange(singleResult.Errors);
        }

        public void Register(string header = "")
        {
            StringBuilder sbSingleResult = new StringBuilder();
            if (!string.IsNullOrEmpty(header))
            {
                sbSingleResult.AppendLine(header);
            }
            foreach (Error err in Errors)
            {
                if (err.Code != null)
                {
                    // An entry with a code comes out as "Error- (code) message" or "Warning-
                    // (code) message". Without a code, the part in parentheses is dropped.
                    sbSingleResult.AppendLine(string.Format("{2}- ({0}) {1}", err.Code, err.Message, err.IsWarning ? "Warning" : "Error"));
                }
                else
                {
                    sbSingleResult.AppendLine(string.Format("{0}- {1}", err.IsWarning ? "Warning" : "Error", err.Message));
                }
            }
            ExceptionHandler.RegisterError(sbSingleResult.ToString(), true);
        }
        public override string ToString()
        {
            if (Success) return "Success";
            else
            {
                StringBuilder sb = new StringBuilder();
                foreach (Error err in Errors)
                {
                    // Each entry is written as code:kind:  message. Once any real error makes
                    // Success false, warnings are listed here too.
                    sb.AppendFormat("{0}:{1}:  {2}", err.Code, err.IsWarning ? "Warning" : "Error", err.Message);
                }
                return sb.ToString();
            }
        }

    }
}
