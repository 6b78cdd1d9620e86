/*
 * Lets the user reorder rules in a WPF grid by holding Shift and dragging a selected row with the
 * left button. Drag-over draws a marker border on the hovered row, and the drop stores that row's
 * item in m_TargetItem. When the blocking drag call returns a Move, the two rules swap their
 * U_RuleIndex values through the view model's TemplatesLCV. The swap only happens when both rules
 * share requester and transaction type and neither index is zero. The view model comes from
 * m_ViewModel, which only the DataContext change handler sets.
 */
using CylaLia.LabelPrinting.Manager.CompanyPreferences.Models;
using CylaLia.LabelPrinting.Manager.CompanyPreferences.ViewModels;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Views
{
    [Export("PrintingRulesView")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class PrintingRulesView : UserControl
    {
        /// <summary>
        /// Row index where the current drag began; drag-over compares it with the hovered row to
        /// pick a border side.
        /// </summary>
        private int m_OriginalIndex;
        /// <summary>
        /// Row that last got a marker border, so the next drag-over or the drop can reset it to
        /// zero.
        /// </summary>
        private DataGridRow m_OldRow;
        private TemplatesRulesAltTR m_TargetItem;
        private PrintingRulesViewModel m_ViewModel;

        public PrintingRulesView()
        {
            InitializeComponent();
        }

        [Import]
        public PrintingRulesViewModel ViewModel { set { DataContext = value; } }

        /// <summary>
        /// Walks up the visual tree from element itself and returns the first node of type T.
        /// Returns null when the start is null or no ancestor matches.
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
                // The sign of the offset picks the marker. A drag that started at row 5 gives -3
                // over row 2 and a 2-pixel top border, and +2 over row 7 and a bottom border. The
                // start row itself gets none.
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
            m_ViewModel = (PrintingRulesViewModel)DataContext;
        }

        private void OnMainGridDrop(object sender, DragEventArgs e)
        {
            // Starts with no effect and marks the event handled; only a row bound to a
            // TemplatesRulesAltTR raises the effect to Move.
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
            // Dragging starts only with the left button down and Shift as the sole modifier key,
            // and only from a selected row.
            if (e.LeftButton != MouseButtonState.Pressed) return;
            if (Keyboard.Modifiers != ModifierKeys.Shift) return;

            DataGridRow currentDataGridRow = FindVisualParent<DataGridRow>(e.OriginalSource as FrameworkElement);
            if (currentDataGridRow == null) return;
            m_OriginalIndex = currentDataGridRow.GetIndex();

            if (currentDataGridRow != null && currentDataGridRow.IsSelected)
            {
                var selectedObject = (TemplatesRulesAltTR)currentDataGridRow.Item;
                // DoDragDrop blocks until the drop is over, so OnMainGridDrop has already set
                // m_TargetItem by the time it returns.
                DragDropEffects drop = DragDrop.DoDragDrop(currentDataGridRow, selectedObject, DragDropEffects.Move);
                if (drop == DragDropEffects.Move && m_TargetItem != null)
                {
                    int temp = 0;
                    int srcPos = m_ViewModel.TemplatesLCV.IndexOf(selectedObject);
                    int destPos = m_ViewModel.TemplatesLCV.IndexOf(m_TargetItem);
                    if (m_TargetItem == null || m_TargetItem.U_Requester == null) return;
                    // object.Equals makes a null requester on the dragged rule count as a
                    // mismatch, so that pair is not swapped.
                    if (!object.Equals(selectedObject.U_Requester, m_TargetItem.U_Requester)
                        || !selectedObject.U_TransactionType.Equals(m_TargetItem.U_TransactionType))
                    {
                        m_TargetItem = null;
                        return;
                    }
                    if (selectedObject.U_RuleIndex == 0 || m_TargetItem.U_RuleIndex == 0)
                    {
                        m_TargetItem = null;
                        return;
                    }

                    if (srcPos != destPos)
                    {
                        // srcPos and destPos were taken before any edit. Each change goes through
                        // EditItem and CommitEdit on TemplatesLCV. Rules with indices 3 and 7 end
                        // with 7 and 3, and the current item moves to the target's earlier
                        // position.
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
