/*
 * Contract to load and initialize forms, optionally from an XML string, and to report a form's
 * object type and title.
 */
using SAPbouiCOM;
namespace CylaLia.Core.UI.Forms
{
    public interface IFormInitializer
    {
        void InitializeForm(Form form);

        Form LoadForm(string xmlString = null);

        Form LoadFormDisposable();

        void SetPathToFormXML(string path);

        string GetFormObjectType();

        string GetFormTitle();

        void SetViewMode();
    }
}
