/*
 * Declares minimal UI calls: a message box, a progress bar and text output.
 */
namespace CylaLia.BaseLayer.UI
{
    public interface IApplication
    {
        void ShowMessageBox();

        object CreateProgressBar();

        void SetText(string text, int type);
    }
}
