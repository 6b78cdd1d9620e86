using System.Collections.Concurrent;
using System.Collections.Generic;
using CylaLia.Core.UI.Tools;
using SAPbouiCOM;

namespace CylaLia.Core.UI.Resizing
{
    /// <summary>
    /// One item of a form that follows the form's size, with the rule that places it.
    /// </summary>
    public class Control
    {
        public string UniqueId { get; set; }
        public IItemResizeInfo ResizeInfo { get; set; }
    }

    /// <summary>
    /// Keeps the scaling data of each open form (registered when the form is loaded, dropped when it
    /// closes) and lays its items out again when the form is resized.
    /// </summary>
    public static class FormResizer
    {
        private static readonly ConcurrentDictionary<string, List<Control>> Forms = new ConcurrentDictionary<string, List<Control>>();

        public static void AddForm(Form form)
        {
            Forms[form.UniqueID] = new List<Control>();
        }

        public static void LoadScalingData(Form form, List<Control> controls)
        {
            Forms[form.UniqueID] = controls;
        }

        public static void RemoveForm(Form form)
        {
            Forms.TryRemove(form.UniqueID, out _);
        }

        public static void ResizeForm(Form form)
        {
            if (!Forms.TryGetValue(form.UniqueID, out var controls))
                return;
            var formInfo = new PositionInfo { Width = form.ClientWidth, Height = form.ClientHeight };
            foreach (var control in controls)
            {
                if (control.ResizeInfo == null)
                    continue;
                var position = control.ResizeInfo.Resize(formInfo);
                var item = form.Items.Item(control.UniqueId);
                item.Left = position.Left;
                item.Top = position.Top;
                item.Width = position.Width;
                item.Height = position.Height;
            }
        }
    }
}
