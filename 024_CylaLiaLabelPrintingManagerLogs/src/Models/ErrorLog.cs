/*
 * Pairs a name with one ErrorInstance and builds a display text from them, ending each included
 * part with Environment.NewLine.
 */
using Microsoft.Practices.Prism.Mvvm;
using System;

namespace CylaLia.LabelPrinting.Manager.Logs.Models
{
    public class ErrorLog : BindableBase
    {
        string name;
        public string Name { get { return name; } set { SetProperty(ref name, value); } }

        ErrorInstance errorinstance;
        public ErrorInstance ErrorInstance { get { return errorinstance; } set { SetProperty(ref errorinstance, value); } }
        public string Error
        {
            get
            {
                // Reads errorinstance directly, so ErrorInstance must be set before Error is read.
                // Parts are added only in order, so an InnerMessage is dropped whenever Message is
                // null.
                if (errorinstance.Message == null)
                {
                    return String.Format("{1}", Environment.NewLine, Name);
                }
                else if (errorinstance.InnerMessage == null)
                {
                    // For Name "Scan" and Message "Timeout" this gives "Scan", a newline,
                    // "Timeout" and a newline.
                    return String.Format("{1}{0}{2}{0}", Environment.NewLine, Name, errorinstance.Message);
                }
                else
                {
                    return String.Format("{1}{0}{2}{0}{3}{0}", Environment.NewLine, Name, errorinstance.Message, errorinstance.InnerMessage);
                }
            }
        }
    }
}
