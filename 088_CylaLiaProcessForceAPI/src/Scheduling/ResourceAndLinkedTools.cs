/*
 * Pairs one resource name with a list of linked tool names. Both constructors set the list to a
 * non-null value, and the add methods create the list again if the public field was set to null.
 */
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Scheduling
{
    public class ResourceAndLinkedTools
    {
        public string Resource;
        public List<string> LinkedTools;
        public ResourceAndLinkedTools() { LinkedTools = new List<string>(); }
        public ResourceAndLinkedTools(string Resource, List<string> LinkedTools)
        {
            this.Resource = Resource;
            // A null argument becomes an empty list. A non-null list is stored by reference, so
            // the caller and this object share it.
            if (LinkedTools == null)
                this.LinkedTools = new List<string>();
            else
                this.LinkedTools = LinkedTools;
        }
        public void AddTool(string Tool)
        {
            if (LinkedTools == null)
            {
                LinkedTools = new List<string>();
            }
            LinkedTools.Add(Tool);
        }
        public void AddTools(List<string> Tools)
        {
            // If the list is null, the argument list itself is adopted rather than copied, so
            // later AddTool calls also change the caller's list.
            if (LinkedTools == null)
                LinkedTools = Tools;
            else
                LinkedTools.AddRange(Tools);
        }
    }
}
