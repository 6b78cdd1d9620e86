using System;
using System.Windows.Forms;

namespace CylaLia.Controls
{
    /// <summary>
    /// Date field of a workflow step (item type 11) in the application's date format (e.g.
    /// "dd.MM.yyyy" from DateFormat with the separator "."). A cleared picker holds no date:
    /// Value is then DateTime.MinValue.
    /// </summary>
    public class CTDatePicker : DateTimePicker
    {
        private bool _empty = true;

        public CTDatePicker(string dateFormat, string dateSeparator, int twoDigitYearMax)
        {
            Format = DateTimePickerFormat.Custom;
            _format = string.IsNullOrEmpty(dateFormat) ? "yyyy-MM-dd" : dateFormat.Replace("/", dateSeparator ?? "/");
            TwoDigitYearMax = twoDigitYearMax;
            ClearValue();
        }

        private readonly string _format;

        public int TwoDigitYearMax { get; private set; }

        public new DateTime Value
        {
            get { return _empty ? DateTime.MinValue : base.Value; }
            set
            {
                if (value < MinDate || value > MaxDate)
                {
                    ClearValue();
                    return;
                }
                base.Value = value;
                Shown();
            }
        }

        public void ClearValue()
        {
            _empty = true;
            CustomFormat = " ";
        }

        public void HideCalendar()
        {
            // Leaving the step closes an open drop-down calendar.
            if (Focused && Parent != null)
                Parent.Focus();
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            Shown();
            base.OnValueChanged(eventargs);
        }

        private void Shown()
        {
            _empty = false;
            CustomFormat = _format;
        }
    }
}
