/*
 * Keeps the settings for opening a preview form, including a sort column and a direction string
 * that is either "ASC" or "DESC".
 */
namespace CylaLia.LabelPrinting.LabelPrintingAddon.Forms.Custom.PrintPreview
{
    public class FormOpenData
    {
        public string DocumentIndex { get; set; }
        public string TypeEx { get; set; }
        public string OrderBy { get; set; }
        public string AscDesc { get; set; }

        public void SetAscOrder()
        {
            AscDesc = "ASC";
        }
        /// <summary>
        /// Any value other than "ASC", including null or "DESC", becomes "ASC".
        /// </summary>
        public void RevertOrder()
        {
            if (AscDesc == "ASC")
                AscDesc = "DESC";
            else
                AscDesc = "ASC";
        }
    }
}
