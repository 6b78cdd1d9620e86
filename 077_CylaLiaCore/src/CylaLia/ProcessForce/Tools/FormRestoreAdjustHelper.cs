/*
 * Tracks the last window state of a form. When the form returns from maximized to normal, it
 * resizes the form to at least its original XML dimensions, scaled by font size. IsOptMinMax and
 * OnFormResize share lastFormState, so the order in which they are called decides whether the
 * restore resize runs. A separate set remembers which form UIDs were updated on load.
 */
using CylaLia.Core.UI.Events;
using CylaLia.Core.UI.Forms;
using CylaLia.Core.UI.Tools;
using SAPbouiCOM;
using System.Collections.Generic;
using System.Threading;

namespace CylaLia.ProcessForce.Tools
{
    public class FormRestoreAdjustHelper
    {
        /// <summary>
        /// Starting as restored means the first resize event cannot trigger the size restore.
        /// </summary>
        private BoFormStateEnum lastFormState = BoFormStateEnum.fs_Restore;
        private bool disableEventAfterResize = false;
        private HashSet<string> formUpdatedOnLoaded = new HashSet<string>();
        public FormRestoreAdjustHelper()
        {
        }

        public bool DisableEventAfterResize
        {
            get
            {
                return disableEventAfterResize;
            }
        }

        public void AddFormUpdatedOnLoad(string FormUID)
        {
            formUpdatedOnLoaded.Add(FormUID);
        }

        public bool IsFormLoaded(string FormUID)
        {
            return formUpdatedOnLoaded.Contains(FormUID);
        }

        private void ResizeFormOryginalSize(Form frm)
        {

            int originalSizeHeight = 0;
            int originalSizeWidth = 0;
            // If no dimensions are stored for this form type, both minimums stay zero and the form
            // is resized to its current size.
            AbstractFormInitializer.OriginalXmlDim.TryGetValue(frm.TypeEx, out AbstractFormInitializer.OriginalXmlDimension d);
            if (d != null)
            {
                originalSizeHeight = FormTools.UpdateByFontSize(d.OriginalXmlHeight, 10);
                originalSizeWidth = FormTools.UpdateByFontSize(d.OriginalXmlWidth, 10);
            }
            // The size only ever grows. With a scaled minimum of 400 and a form height of 350, h
            // is 400; a height of 500 stays 500.
            int h = frm.Height < originalSizeHeight ? originalSizeHeight : frm.Height;
            int w = frm.Width < originalSizeWidth ? originalSizeWidth : frm.Width;
            Thread.Sleep(10);
            frm.Resize(w, h);
        }

        public bool IsOptMinMax(ref PItemEvent itemEvent)
        {
            BoFormStateEnum state = itemEvent.CurrentDisposableForm.State;
            // Recording minimized here means the next OnFormResize will not treat a restore from
            // minimized as leaving maximized.
            bool ret = state == BoFormStateEnum.fs_Minimized;
            if (ret)
            {
                lastFormState = state;
            }
            return ret;
        }

        public void OnFormResize(Form frm, ref PItemEvent itemEvent)
        {
            var state = itemEvent.CurrentDisposableForm.State;
            // first check if normal state --> but last state was maximized
            if (lastFormState == BoFormStateEnum.fs_Maximized && state == BoFormStateEnum.fs_Restore)
            {
                // The flag stays true only while the resize runs, so code reading
                // DisableEventAfterResize can tell apart events raised by this resize.
                disableEventAfterResize = true;
                ResizeFormOryginalSize(frm);
                disableEventAfterResize = false;
            }
            // The state is read again after any resize, so the next call compares against the form
            // as this call left it.
            lastFormState = itemEvent.CurrentDisposableForm.State;
        }
    }
}
