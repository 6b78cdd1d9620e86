/*
 * Holds a named resource with a type and content; each text property starts empty, so none is
 * null.
 */
namespace CylaLia.WebAPI.Model.UI
{
    public class AppResource
    {
        public AppResource()
        {
            Name = "";
            Type = "";
            Content = "";
        }

        public string Name { get; set; }

        public string Type { get; set; }

        public string Content { get; set; }
    }
}
