using Microsoft.Practices.Prism.PubSubEvents;

namespace CylaLia.LabelPrinting.Manager.Infrastructure
{
    /// <summary>
    /// What the shell's information panel shows: a message, and whether the progress bar runs.
    /// </summary>
    public class InfoClass
    {
        public string Message { get; set; }
        public bool ProgressBar { get; set; }
    }

    /// <summary>
    /// The modules' messages to the shell's information panel; Publish(message, busy) is the short form.
    /// </summary>
    public class InfoPanelEvent : PubSubEvent<InfoClass>
    {
        public void Publish(string message)
        {
            Publish(message, false);
        }

        public void Publish(string message, bool progressBar)
        {
            Publish(new InfoClass { Message = message, ProgressBar = progressBar });
        }
    }
}
