using System;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Drivers
{
    /// <summary>
    /// Outcome of one print: the errors the driver met, as (code, message) in the order added,
    /// and the PDF it saved, if any. A result without errors is a success.
    /// </summary>
    public class PrintResult
    {
        private readonly List<Tuple<int, string>> _Errors = new List<Tuple<int, string>>();

        public List<Tuple<int, string>> Errors { get { return _Errors; } }

        /// <summary>Things the driver could not apply but printed anyway (e.g. a report parameter it could not set).</summary>
        public List<string> Warnings { get; } = new List<string>();
        public string OutputFilePdf { get; set; }

        public bool Sucess { get { return _Errors.Count == 0; } }

        /// <summary>
        /// The result itself, returned by a driver when the print went through.
        /// </summary>
        public PrintResult OK { get { return this; } }

        public void AddError(int code, string message)
        {
            _Errors.Add(new Tuple<int, string>(code, message));
        }
    }
}
