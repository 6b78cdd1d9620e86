/*
 * Holds three string values on an operation time recording line, U_OcrCode3, U_OcrCode4 and
 * U_OcrCode5, each paired with its own change event. Each event has explicit add and remove
 * accessors that keep subscribers in a private delegate field. The property setters store a new
 * value and then call that field. An event fires only when the value actually changed, someone is
 * subscribed, and the class's RaiseEvents flag is true.
 */
namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    internal partial class OperationTimeRecordingLines
    {
        #region Events

        public event System.EventHandler U_OcrCode3Changed
        {
            add
            {
                // Delegate.Combine with a null field returns the new handler itself, so the first
                // subscription needs no prior null check.
                ocrCode3ChangedHandler = (System.EventHandler)System.Delegate.Combine(ocrCode3ChangedHandler, value);
            }

            remove
            {
                // Removing the last remaining handler leaves the field null, which is what the
                // setter's null test relies on.
                ocrCode3ChangedHandler = (System.EventHandler)System.Delegate.Remove(ocrCode3ChangedHandler, value);
            }
        }

        public string U_OcrCode3
        {
            get
            {
                return _u_OcrCode3;
            }
            set
            {
                // String inequality compares text by value, so assigning the same text, or null
                // over null, stores nothing and raises nothing.
                if (_u_OcrCode3 != value)
                {
                    _u_OcrCode3 = value;
                    // With RaiseEvents false the new value is still stored, but subscribers are
                    // not told of it.
                    if (ocrCode3ChangedHandler != null && RaiseEvents)
                        this.ocrCode3ChangedHandler(this, System.EventArgs.Empty);
                }
            }
        }

        public event System.EventHandler U_OcrCode4Changed
        {
            add
            {
                ocrCode4ChangedHandler = (System.EventHandler)System.Delegate.Combine(ocrCode4ChangedHandler, value);
            }

            remove
            {
                ocrCode4ChangedHandler = (System.EventHandler)System.Delegate.Remove(ocrCode4ChangedHandler, value);
            }
        }

        public string U_OcrCode4
        {
            get
            {
                return _u_OcrCode4;
            }
            set
            {
                if (_u_OcrCode4 != value)
                {
                    _u_OcrCode4 = value;
                    if (ocrCode4ChangedHandler != null && RaiseEvents)
                        this.ocrCode4ChangedHandler(this, System.EventArgs.Empty);
                }
            }
        }

        public event System.EventHandler U_OcrCode5Changed
        {
            add
            {
                ocrCode5ChangedHandler = (System.EventHandler)System.Delegate.Combine(ocrCode5ChangedHandler, value);
            }

            remove
            {
                ocrCode5ChangedHandler = (System.EventHandler)System.Delegate.Remove(ocrCode5ChangedHandler, value);
            }
        }

        public string U_OcrCode5
        {
            get
            {
                return _u_OcrCode5;
            }
            set
            {
                if (_u_OcrCode5 != value)
                {
                    _u_OcrCode5 = value;
                    // U_OcrCode5 follows the same rules as U_OcrCode3 and U_OcrCode4.
                    if (ocrCode5ChangedHandler != null && RaiseEvents)
                        this.ocrCode5ChangedHandler(this, System.EventArgs.Empty);
                }
            }
        }
        #endregion
    }
}
