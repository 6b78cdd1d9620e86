/*
 * Runs a PowerShell script in a fresh local runspace and returns all of its output as one string.
 */
using System;
using System.Collections.ObjectModel;
using System.Management.Automation.Runspaces;
using System.Text;
using System.Management.Automation;

namespace CylaLia.LabelPrinting.API.Utilities
{
    class RunPSScript
    {
        public string RunScript(string scriptText)
        {
            Runspace runspace = RunspaceFactory.CreateRunspace();
            runspace.Open();

            Pipeline pipeline = runspace.CreatePipeline();
            pipeline.Commands.AddScript(scriptText);
            // Out-String at the end of the pipeline turns objects into formatted text, so each
            // result joined below is already display text.
            pipeline.Commands.Add("Out-String");

            Collection<PSObject> results = pipeline.Invoke();

            runspace.Close();

            var stringBuilder = new StringBuilder();
            foreach (PSObject obj in results)
            {
                stringBuilder.AppendLine(obj.ToString());
            }
            return stringBuilder.ToString();
        }



    }
}
