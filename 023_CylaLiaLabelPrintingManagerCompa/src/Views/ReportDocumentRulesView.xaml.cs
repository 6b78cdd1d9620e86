/*
 * Lets the user reorder report document rules by Shift plus left-button dragging of a selected
 * grid row. Drag-over marks the hovered row with a border, and the drop saves its item in
 * m_TargetItem. After the blocking drag returns a Move, the dragged and target rules exchange
 * U_RuleIndex values through TemplatesLCV on the cached view model. This only happens when the
 * requesters and transaction types match and neither index is zero. m_ViewModel is filled only by
 * the DataContext change handler.
 */
using CylaLia.LabelPrinting.Manager.CompanyPreferences.Models;
using CylaLia.LabelPrinting.Manager.CompanyPreferences.ViewModels;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Views
{
    [Export("ReportDocumentRulesView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ReportDocumentRulesView : UserControl
    {
        /// <summary>
        /// Grid index of the row the drag started from, refreshed on each qualifying mouse move.
        /// </summary>
        private int m_OriginalIndex;
        /// <summary>
        /// Last row given a marker border; reset to zero thickness on the next drag-over and on
        /// drop.
        /// </summary>
        private DataGridRow m_OldRow;
        /// <summary>
        /// Drop target item, written during the drag by OnMainGridDrop and cleared after a handled
        /// swap.
        /// </summary>
        private TemplatesRulesAltTR m_TargetItem;
        private ReportDocumentRulesViewModel m_ViewModel;

        public ReportDocumentRulesView()
        {
            InitializeComponent();
        }

        [Import]
        public ReportDocumentRulesViewModel ViewModel { set { DataContext = value; } }

        /// <summary>
        /// Returns element itself if it is a T, otherwise the nearest such visual ancestor. Returns
        /// null for a null start or when the tree runs out.
        /// </summary>
        private static T FindVisualParent<T>(UIElement element) where T : UIElement
        {
            UIElement parent = element;
            while (parent != null)
            {
                T correctlyTyped = parent as T;
                if (correctlyTyped != null)
                {
                    return correctlyTyped;
                }

                parent = VisualTreeHelper.GetParent(parent) as UIElement;
            }

            return null;
        }

        private void OnMainGridCheckDropTarget(object sender, DragEventArgs e)
        {
            DataGridRow destination = FindVisualParent<DataGridRow>(e.OriginalSource as UIElement);

            if (destination == null || !(destination.Item is TemplatesRulesAltTR))
            {
                e.Effects = DragDropEffects.None;
            }
            else
            {
                int targetIndex = destination.GetIndex();
                if (m_OldRow != null) m_OldRow.BorderThickness = new Thickness(0, 0, 0, 0);
                // Example: a drag from row 4 over row 1 gives -3 and a 2-pixel top border. Over
                // row 6 it gives 2 and a bottom border. Over row 4 the border stays unset.
                int i = targetIndex - m_OriginalIndex;
                if (i < 0)
                    destination.BorderThickness = new Thickness(0, 2, 0, 0);
                else if (i > 0)
                    destination.BorderThickness = new Thickness(0, 0, 0, 2);
                m_OldRow = destination;
            }
        }

        private void OnMainGridDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            m_ViewModel = (ReportDocumentRulesViewModel)DataContext;
        }

        private void OnMainGridDrop(object sender, DragEventArgs e)
        {
            // Defaults to no effect and marks the event handled; only a drop onto a
            // TemplatesRulesAltTR row reports Move.
            e.Effects = DragDropEffects.None;
            e.Handled = true;

            DataGridRow destination = FindVisualParent<DataGridRow>(e.OriginalSource as UIElement);

            if (destination != null)
            {
                m_TargetItem = destination.Item as TemplatesRulesAltTR;
                if (m_TargetItem != null)
                {
                    e.Effects = DragDropEffects.Move;
                }
            }
            if (m_OldRow != null) m_OldRow.BorderThickness = new Thickness(0, 0, 0, 0);
        }

        private void OnMainGridMouseMove(object sender, MouseEventArgs e)
        {
            // The drag begins only while the left button is pressed with Shift alone held, and
            // only from a selected row.
            if (e.LeftButton != MouseButtonState.Pressed) return;
            if (Keyboard.Modifiers != ModifierKeys.Shift) return;

            DataGridRow currentDataGridRow = FindVisualParent<DataGridRow>(e.OriginalSource as FrameworkElement);
            if (currentDataGridRow == null) return;
            m_OriginalIndex = currentDataGridRow.GetIndex();

            if (currentDataGridRow != null && currentDataGridRow.IsSelected)
            {
                var selectedObject = (TemplatesRulesAltTR)currentDataGridRow.Item;
                // The drag call blocks until the drop finishes, so by the time it returns the drop
                // handler has set m_TargetItem.
                DragDropEffects drop = DragDrop.DoDragDrop(currentDataGridRow, selectedObject, DragDropEffects.Move);
                if (drop == DragDropEffects.Move && m_TargetItem != null)
                {
                    int temp = 0;
                    int srcPos = m_ViewModel.TemplatesLCV.IndexOf(selectedObject);
                    int destPos = m_ViewModel.TemplatesLCV.IndexOf(m_TargetItem);
                    // Both requesters are checked for null before Equals is called on the dragged
                    // rule's requester.
                    if (m_TargetItem == null || m_TargetItem.U_Requester == null || selectedObject.U_Requester == null) return;
                    if (!selectedObject.U_Requester.Equals(m_TargetItem.U_Requester)
                        || !selectedObject.U_TransactionType.Equals(m_TargetItem.U_TransactionType))
                    {
                        m_TargetItem = null;
                        return;
                    }
                    // A zero U_RuleIndex on either rule blocks the exchange.
                    if (selectedObject.U_RuleIndex == 0 || m_TargetItem.U_RuleIndex == 0)
                    {
                        m_TargetItem = null;
                        return;
                    }
                    if (srcPos != destPos)
                    {
                        // Positions were read before editing. EditItem and CommitEdit wrap each
                        // assignment on TemplatesLCV. Indices 2 and 5 become 5 and 2, and the
                        // current item moves to destPos.
                        temp = selectedObject.U_RuleIndex;
                        m_ViewModel.TemplatesLCV.EditItem(selectedObject);
                        selectedObject.U_RuleIndex = m_TargetItem.U_RuleIndex;
                        m_ViewModel.TemplatesLCV.CommitEdit();
                        m_ViewModel.TemplatesLCV.EditItem(m_TargetItem);
                        m_TargetItem.U_RuleIndex = temp;
                        m_ViewModel.TemplatesLCV.CommitEdit();
                        m_ViewModel.TemplatesLCV.MoveCurrentToPosition(destPos);
                    }

                    m_TargetItem = null;
                }
            }
        }
    }
}
