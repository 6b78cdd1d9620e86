/*
 * Turns on automatic pane selection for every folder tab on three specific form types. The ID
 * overload resolves the form through the connected application and hands it to the form overload.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.Exceptions;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using System;

namespace CylaLia.Core.UI.Forms
{
    class FolderInitializer
    {
        [Log]
        internal static void Initialize(String formUniqueId)
        {
            // A null or empty ID is ignored without looking up any form.
            if (String.IsNullOrEmpty(formUniqueId))
                return;
            SAPbouiCOM.Form fm = ConnectionHolder.Application.Forms.Item(formUniqueId);
            Initialize(fm);
        }
        [Log]
        internal static void Initialize(SAPbouiCOM.Form form)
        //to customize folder behaviour
        {
            try
            {
                if (form != null)
                {
                    // Only these three TypeEx values are changed; any other form is left
                    // untouched.
                    switch (form.TypeEx)
                    {
                        case "CT_PF_ManufacOrd":
                        case "CT_PF_PLCOPERDTLS":
                        case "CT_PF_Routing":
                            foreach (Item itm in form.Items)
                            {
                                if (itm.Type == BoFormItemTypes.it_FOLDER)
                                    (itm.Specific as Folder).AutoPaneSelection = true;
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are reported rather than rethrown, so callers never see an exception from
                // this method.
                ExceptionHandler.RegisterError(e.Message, false, e);
            }
        }
    }
}
