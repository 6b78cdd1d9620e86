/*
 * A FormItem that also carries a System.Drawing Image, which is null until set.
 */
using System.Drawing;

namespace CylaLia.WebAPI.Model.UI
{
    public class ImageFormItem : FormItem
    {
        public Image Image { get; set; }
    }
}
