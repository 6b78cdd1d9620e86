/*
 * Shows work progress in the SAP Business One status bar and overlays a disabled edit field, bound
 * to a user data source, on the form returned by GetFormByTypeAndCount(0, 0), placed over that
 * form's item "3". Static members manage one shared overlay, while each instance owns a
 * ProgressBar and its own overlay references. Instances track position in their own counter.
 * Whenever a bar call throws, the instance releases the COM object, creates a new bar from the
 * stored message, maximum and stop flag, and then reapplies the position.
 */
using CylaLia.Core.Connection;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using System;
using System.Runtime.InteropServices;
using Application = SAPbouiCOM.Application;

namespace CylaLia.Core.UI.ProgressBars
{
    /// <summary>
    /// PostSharp's Log aspect wraps the members of this class with trace-level logging.
    /// </summary>
    [Log(LogLevel.Trace)]
    public class ProgressBarManager : IDisposable
    {
        #region AddOn TextField

        /// <summary>
        /// Holds the overlay's original back color, captured on the first color change; while it is
        /// null, ResetTextBackgroundColor does nothing.
        /// </summary>
        static private int? BackgroundColor = null;
        static private Item _TextItem;
        static private UserDataSource _MsgUDS;

        /// <summary>
        /// Text is written through the bound user data source, so the overlay must exist before the
        /// assignment.
        /// </summary>
        static public void SetTextInAppBar(string text)
        {
            CreateAppBarText();

            _MsgUDS.Value = text;
        }

        static public void SetTextBackgroundColor(int color)
        {
            if (_TextItem == null)
                CreateAppBarText();
            // The color is captured only once, so repeated color changes still reset to the color
            // the field had before the first change.
            if (!BackgroundColor.HasValue)
            {
                BackgroundColor = (_TextItem.BackColor as int?).Value;
            }
            _TextItem.BackColor = color;
        }

        static public void ResetTextBackgroundColor()
        {
            if (_TextItem == null || !BackgroundColor.HasValue)
                return;

            _TextItem.BackColor = BackgroundColor.Value;
        }

        /// <summary>
        /// Builds the overlay once; later calls only make an existing field visible again.
        /// </summary>
        static private void CreateAppBarText()
        {
            if (_TextItem != null)
            {
                if (!_TextItem.Visible)
                    _TextItem.Visible = true;
                return;
            }

            Form MessageForm = ConnectionHolder.Application.Forms.GetFormByTypeAndCount(0, 0);
            Item OKItem = MessageForm.Items
                .Item("3");

            // The instance SetText uses the same IDs "test" and "msg" on the same form, so if Add
            // throws, the existing item is looked up by ID instead.
            try
            {
                _TextItem = MessageForm.Items.Add("test", BoFormItemTypes.it_EDIT);
            }
            catch
            {
                _TextItem = MessageForm.Items.Item("test");
            }
            try
            {
                // Short-text source of up to 254 characters; the same fallback to an existing
                // source applies here.
                _MsgUDS = MessageForm.DataSources.UserDataSources.Add("msg", BoDataType.dt_SHORT_TEXT, 254);
            }
            catch
            {
                _MsgUDS = MessageForm.DataSources.UserDataSources.Item("msg");
            }

            // Binds the field only if it is not already bound, so a reused item is not bound a
            // second time.
            if (!(_TextItem.Specific as EditText).DataBind.DataBound)
                (_TextItem.Specific as EditText).DataBind.SetBound(true, "", "msg");

            // Copies the position and size of item "3" so the field covers it exactly; disabling
            // it keeps the user from typing into it.
            _TextItem.Top = OKItem.Top;
            _TextItem.Left = OKItem.Left;
            _TextItem.Width = OKItem.Width;
            _TextItem.Height = OKItem.Height;
            _TextItem.Enabled = false;
            _TextItem.Visible = true;
            if (!_TextItem.Visible)
                _TextItem.Visible = true;
        }

        /// <summary>
        /// Only hides the field and keeps the references, so a later SetTextInAppBar shows it
        /// again.
        /// </summary>
        static public void DisableTextInAppBar()
        {
            if (_TextItem == null)
            {
                return;
            }
            if (_TextItem.Visible)
                _TextItem.Visible = false;
        }

        #endregion AddOn TextField

        const int DEFAULT_CURRENT_POSITION = 0;
        const bool DEFAULT_STOPABLE_VALUE = false;

        /// <summary>
        /// Set once in the constructor and used when a bar is recreated; the Max setter changes
        /// only the live bar, so a recreated bar returns to this value.
        /// </summary>
        int maximumPosition { get; set; }

        /// <summary>
        /// Counter kept alongside the bar so that a recreated bar can be restored to the same
        /// position.
        /// </summary>
        int currentPosition { get; set; }

        string message { get; set; }

        bool isStopable { get; set; }

        /// <summary>
        /// Reads the live bar rather than currentPosition.
        /// </summary>
        public int Posision
        {
            get
            {
                return progressBar.Value;
            }
        }

        /// <summary>
        /// Per-instance overlay references, created lazily by SetText and separate from the static
        /// fields, though they point at the same form item IDs.
        /// </summary>
        Form MessageForm = null;
        Item TextItem = null;
        UserDataSource MsgUDS = null;

        public int Max
        {
            get
            {
                return progressBar.Maximum;
            }
            set
            {
                progressBar.Maximum = value;
            }
        }

        /// <summary>
        /// The bar is created right away with value 0 and the stop flag set to false.
        /// </summary>
        public ProgressBarManager(Application application, string progressBarMessage, int maximumPosition)
        {
            this.application = application;
            message = progressBarMessage;
            this.maximumPosition = maximumPosition;
            isStopable = DEFAULT_STOPABLE_VALUE;
            currentPosition = DEFAULT_CURRENT_POSITION;
            progressBar = application.StatusBar.CreateProgressBar(message, maximumPosition, isStopable);
            progressBar.Value = 0;
            progressBar.Maximum = maximumPosition;
        }

        private Application application;
        private ProgressBar progressBar;

        /// <summary>
        /// The first call builds the overlay; later calls only make it visible again and update the
        /// text through ValueEx.
        /// </summary>
        public void SetText(string message)
        {
            if (MessageForm == null)
            {
                MessageForm = ConnectionHolder.Application.Forms.GetFormByTypeAndCount(0, 0);
                Item OKItem = MessageForm.Items
                    .Item("3");

                try
                {
                    TextItem = MessageForm.Items.Add("test", BoFormItemTypes.it_EDIT);
                }
                catch
                {
                    TextItem = MessageForm.Items.Item("test");
                }
                try
                {
                    MsgUDS = MessageForm.DataSources.UserDataSources.Add("msg", BoDataType.dt_SHORT_TEXT, 254);
                }
                catch
                {
                    MsgUDS = MessageForm.DataSources.UserDataSources.Item("msg");
                }

                if (!(TextItem.Specific as EditText).DataBind.DataBound)
                    (TextItem.Specific as EditText).DataBind.SetBound(true, "", "msg");

                TextItem.Top = OKItem.Top;
                TextItem.Left = OKItem.Left;
                TextItem.Width = OKItem.Width;
                TextItem.Height = OKItem.Height;
                TextItem.Enabled = false;
                TextItem.Visible = true;
            }
            if (!TextItem.Visible)
                TextItem.Visible = true;
            MsgUDS.ValueEx = message;
        }

        /// <summary>
        /// Needs an earlier SetText call, because MessageForm is assigned only there.
        /// </summary>
        public void CloseDisplayTextField()
        {
            MessageForm.Items.Item("test").Visible = false;
        }

        /// <summary>
        /// Advances until the counter reaches the maximum, then only reapplies the maximum; with a
        /// maximum of 3 and a counter of 3, the bar is set to 3 and the counter stays at 3.
        /// </summary>
        public void NextPosition()
        {
            if (currentPosition < maximumPosition)
            {
                try
                {
                    currentPosition++;
                    progressBar.Value = currentPosition;
                }
                catch (Exception)
                {
                    // Drops the runtime wrapper's references to the failed bar before a
                    // replacement is created with the stored settings.
                    Marshal.ReleaseComObject(progressBar);
                    Marshal.FinalReleaseComObject(progressBar);
                    progressBar = application.StatusBar.CreateProgressBar(message, maximumPosition, isStopable);
                    progressBar.Value = currentPosition;
                }
            }
            else
            {
                try
                {
                    progressBar.Value = maximumPosition;
                }
                catch
                {
                    Marshal.ReleaseComObject(progressBar);
                    Marshal.FinalReleaseComObject(progressBar);
                    progressBar = application.StatusBar.CreateProgressBar(message, maximumPosition, isStopable);
                    // Restores the counter, which at this point is at or above the maximum.
                    progressBar.Value = currentPosition;
                }
            }
        }

        /// <summary>
        /// Mirror of NextPosition with a floor of 0; at 0 it only sets the bar to 0 again.
        /// </summary>
        public void PreviousPosition()
        {
            if (currentPosition > 0)
            {
                try
                {
                    currentPosition--;
                    progressBar.Value = currentPosition;
                }
                catch
                {
                    Marshal.ReleaseComObject(progressBar);
                    Marshal.FinalReleaseComObject(progressBar);
                    progressBar = application.StatusBar.CreateProgressBar(message, maximumPosition, isStopable);
                    progressBar.Value = currentPosition;
                }
            }
            else
            {
                try
                {
                    progressBar.Value = 0;
                }
                catch
                {
                    Marshal.ReleaseComObject(progressBar);
                    Marshal.FinalReleaseComObject(progressBar);
                    progressBar = application.StatusBar.CreateProgressBar(message, maximumPosition, isStopable);
                    progressBar.Value = 0;
                }
            }
        }

        /// <summary>
        /// Does no range check; the counter changes only if the first assignment succeeds, so on
        /// the recovery path the new bar shows pos while the counter keeps its earlier value.
        /// </summary>
        public void SetValue(int pos)
        {
            try
            {
                progressBar.Value = pos;
                currentPosition = pos;
            }
            catch
            {
                Marshal.ReleaseComObject(progressBar);
                Marshal.FinalReleaseComObject(progressBar);
                progressBar = application.StatusBar.CreateProgressBar(message, maximumPosition, isStopable);
                progressBar.Value = pos;
            }
        }

        /// <summary>
        /// If Stop throws, a new bar is created at the current counter and then stopped as well.
        /// </summary>
        public void Stop()
        {
            try
            {
                progressBar.Stop();
            }
            catch
            {
                Marshal.ReleaseComObject(progressBar);
                Marshal.FinalReleaseComObject(progressBar);
                progressBar = application.StatusBar.CreateProgressBar(message, maximumPosition, isStopable);
                progressBar.Value = currentPosition;
                progressBar.Stop();
            }
            // Clears the instance overlay text only if SetText was used, leaving the field visible
            // but empty.
            if (MessageForm != null)
            {
                SetText("");
            }
        }

        /// <summary>
        /// Releases and clears the bar and ignores any failure; neither overlay is hidden.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Marshal.ReleaseComObject(progressBar);
                Marshal.FinalReleaseComObject(progressBar);
                progressBar = null;
            }
            catch
            {
            }
        }
    }
}
