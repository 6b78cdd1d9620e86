/*
 * Holds one error record (when it happened, its title, kind, message and inner message). Each
 * setter goes through Prism's SetProperty, which raises change notifications so that bound views
 * refresh.
 */
using Microsoft.Practices.Prism.Mvvm;
using System;

namespace CylaLia.LabelPrinting.Manager.Logs.Models
{
    public class ErrorInstance : BindableBase
    {
        public ErrorInstance() { }
        DateTime date;
        public DateTime Date { get { return date; } set { SetProperty(ref date, value); } }

        string title;
        public string Title { get { return title; } set { SetProperty(ref title, value); } }

        ErrorTypeEnum type;
        public ErrorTypeEnum Type { get { return type; } set { SetProperty(ref type, value); } }

        string message;
        public string Message { get { return message; } set { SetProperty(ref message, value); } }

        /// <summary>
        /// InnerMessage may stay null, and ErrorLog.Error then leaves it out.
        /// </summary>
        string innermessage;
        public string InnerMessage { get { return innermessage; } set { SetProperty(ref innermessage, value); } }
    }
}
