/*
 * Holds a code and its description as a pair of settable strings, created either empty or with
 * both values set.
 */
namespace CylaLia.ProcessForce.API.Tools
{
    public class CodeDescriptionContainer
    {
        public string Code { get; set; }
        public string Description { get; set; }

        public CodeDescriptionContainer()
        {
        }

        public CodeDescriptionContainer(string code, string description)
        {
            Code = code;
            Description = description;
        }
    }
}
