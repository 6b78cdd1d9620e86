/*
 * Describes a form by title, uid, size and one root FormItem. Title and Uid start empty, and Item
 * starts null.
 */
namespace CylaLia.WebAPI.Model.UI
{
    public class FormInfo
    {
        public FormInfo()
        {
            Title = "";
            Uid = "";
        }

        public string Title { get; set; }

        public string Uid { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public FormItem Item { get; set; }
    }
}
