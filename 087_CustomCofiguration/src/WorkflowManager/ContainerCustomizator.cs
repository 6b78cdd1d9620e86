/*
 * Builds and manages a drag-and-drop workflow layout editor in WinForms. Available transaction
 * buttons sit in a one-column list panel, and the user drags them into a grid panel. The grid may
 * hold container buttons, and each container opens its own nested grid, a ContainerWorkflowDetails
 * with its own ContainerCustomizator that shares the same list panel. On first load the
 * constructor fills the list from the XML button list and, if a saved template exists, rebuilds
 * the grid and its containers from it. The static handler list, load flag and template name are
 * shared by every instance, so the main and nested customizators take turns owning the list
 * buttons' MouseDown handlers through Reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using CustomCofiguration.WorkflowManager.Controls;
using CylaLia.Base.Managers;
using CylaLia.Tools.StarWorkflowManager;
using WorkflowTemplateManager = CylaLia.Base.Managers.WorkflowTemplateManager;
using CylaLia.Connection;

namespace CustomCofiguration.WorkflowManager
{
    /// <summary>
    /// Klasa zarządzająca kontrolkami
    /// </summary>
    public class ContainerCustomizator
    {
        #region Fields
        /// <summary>
        /// Kontrolka atachmentu
        /// </summary>
        public MainWorkflowControl MainWorkflowControl;
        /// <summary>
        /// Pole na kontener
        /// </summary>
        public TableLayoutPanel ContainerWorkflowTableLayoutPanel;
        /// <summary>
        /// Pole na przyciski
        /// </summary>
        public TableLayoutPanel ButtonListTableLayoutPanel;
        /// <summary>
        /// Lista eventow na przyciskach
        /// </summary>
        private static List<MouseEventHandler> _listEventHandlerButton = new List<MouseEventHandler>();
        /// <summary>
        /// Lista eventow na przyciskach
        /// </summary>
        private static List<DragEventHandler> _listDragEventHandlerButton = new List<DragEventHandler>();

        /// <summary>
        /// Lista przyciaskow kontenera
        /// </summary>
        public List<KeyValuePair<TransactionButtonControl, ContainerWorkflowDetails>> ListContainerButtons = new List<KeyValuePair<TransactionButtonControl, ContainerWorkflowDetails>>();
        /// <summary>
        /// Czy dodano przyciski
        /// </summary>
        private static bool _loaded = false;
        /// <summary>
        /// Connection
        /// </summary>
        private WMSConnection _conn;
        /// <summary>
        /// Nazwa template potrzebna do załadowania w przypadku wejścia na formatke wielokrortnego
        /// </summary>
        private static string templateName = "";

        #endregion

        #region Constructor

        /// <summary>
        /// Konstruktor klasy zarzadzajacym kontrolkami
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="mainWorkflowControl">Kontrolka atachmentu</param>
        /// <param name="container">Pole na kontener</param>
        /// <param name="source">Pole na przyciski</param>
        public ContainerCustomizator(WMSConnection conn, MainWorkflowControl mainWorkflowControl, TableLayoutPanel container, TableLayoutPanel source,bool ifContainer=false,bool firstLoad=false,string templateName="")
        {
            // The template name is static, so only the first-load instance sets it; nested
            // containers built later read the same value.
            if (firstLoad) ContainerCustomizator.templateName = templateName;
            this._conn = conn;
            this.MainWorkflowControl = mainWorkflowControl;
            this.ContainerWorkflowTableLayoutPanel = container;
            this.ButtonListTableLayoutPanel = source;

            // Both panels must accept drops so that buttons can move from the list into the grid
            // and back again.
            this.ContainerWorkflowTableLayoutPanel.AllowDrop = true;
            this.ButtonListTableLayoutPanel.AllowDrop = true;


            // Every instance handles drops on its own grid, so a nested container's grid routes
            // drops to that container's customizator.
            ContainerWorkflowTableLayoutPanel.DragEnter += Event_DragEnter;
            ContainerWorkflowTableLayoutPanel.DragDrop += Event_DragDrop;

            // The list panel is shared with nested containers, so only the first-load instance
            // subscribes to its drop events; otherwise one drop would run once per instance.
            if (firstLoad)
            {
                ButtonListTableLayoutPanel.DragEnter += Event_DragEnter;
                ButtonListTableLayoutPanel.DragDrop += Event_DragDrop;
            }

            // Order matters: the list and the saved layout are built first, then Reload attaches
            // this instance's handlers to whatever buttons remain in the list.
            LoadButtonTransaction(firstLoad);
            Reload(ifContainer);
        }
        #endregion

        #region Events
        /// <summary>
        /// Ponowne podpięcie eventów przycisków z listy dostępnych
        /// </summary>
        public void Reload(bool ifContainer)
        {
            // Hands ownership of the list buttons to this instance: every recorded handler, from
            // any instance, is removed, and then this instance's pair is attached. A drag or
            // right-click on a list button then runs against whichever customizator called Reload
            // last.
            foreach (var c in ButtonListTableLayoutPanel.Controls)
            {
                TransactionButtonControl button = c as TransactionButtonControl;
                foreach (var mouseEventHandler in _listEventHandlerButton)
                {
                    // Removing a delegate that is not attached does nothing, so the same static
                    // list can be applied to every button.
                    button.MouseDown -= mouseEventHandler;

                }

                button.MouseDown += Button_MouseDownLeft;
                button.MouseDown += Button_MouseDownRight;

                // The template "Container" button is hidden when a nested container is active
                // (ifContainer true), so containers cannot be dropped inside containers.
                if (button.Name.Equals("Container"))
                {
                    if (ifContainer) button.Hide();
                    else button.Show();
                }
                   
            }
            // The check compares target and method, so each instance's handler pair is recorded
            // once and a later Reload from another instance can detach it.
            if (!_listEventHandlerButton.Contains(Button_MouseDownLeft)) _listEventHandlerButton.Add(Button_MouseDownLeft);
            if (!_listEventHandlerButton.Contains(Button_MouseDownRight)) _listEventHandlerButton.Add(Button_MouseDownRight);

        }


        /// <summary>
        /// Przeciąganie lewego przycisku
        /// </summary>
        /// <param name="sender">Przycisk,który uruchomił event</param>
        /// <param name="e">Parametry przeciągnięcia przycisku onberaby DragDrop</param>
        private void Button_MouseDownLeft(object sender, MouseEventArgs e)
        {

            // Only a left press starts dragging. The button itself is the drag data, which
            // Event_DragDrop gets back by type.
            if (e.Button == MouseButtons.Left)
                ((TransactionButtonControl)sender).DoDragDrop(sender, DragDropEffects.Move);
        }


        /// <summary>
        /// Event przytrzymania prawego przycisku
        /// </summary>
        /// <param name="sender">TransactionButtonControl,który jest źródłem eventu</param>
        /// <param name="e">MouseEventArgs</param>
        private void Button_MouseDownRight(object sender, MouseEventArgs e)
        {
            // The right-press handler and the left-press handler are both attached, and each one
            // filters on its own mouse button.
            if (e.Button == MouseButtons.Right)
            {
                var buttonSource = sender as TransactionButtonControl;

                // Buttons still in the list have no layout to edit, so no menu appears for them.
                if (buttonSource.Parent == ButtonListTableLayoutPanel) return;
                ContextMenu m = new ContextMenu();
                m.MenuItems.Add("Merge row", DoMergeRow);
                m.MenuItems.Add("Merge column", DoMergeColumn);
                m.MenuItems.Add("Undo merge row", DoUndoMergeRow);
                m.MenuItems.Add("Undo merge column", DoUndoMergeColumn);
                m.MenuItems.Add("Reset merge", DoReset);
                // Renaming and opening apply only to container buttons.
                if (buttonSource.IsContainer)
                {
                    m.MenuItems.Add("Change Container Name", ChangeNameContainer);
                    m.MenuItems.Add("Open Container", DoOpenContainer);
                }

                // The menu records the button as its SourceControl, and each menu handler reads it
                // back from there.
                m.Show(buttonSource, e.Location);
            }

        }
        /// <summary>
        /// Event wejścia przeciąganego przycisku nad kontrolkę TableLayoutPanel
        /// </summary>
        /// <param name="sender">TableLayoutPanel, nad który przeciąga się przycisk</param>
        /// <param name="e">Informacje o aktualnym położeniu</param>
        private void Event_DragEnter(object sender, DragEventArgs e)
        {
            // Any drag over a subscribed panel is accepted as a move; whether it can actually be
            // placed is decided only at drop time.
            e.Effect = DragDropEffects.Move;
        }


        /// <summary>
        /// Event drag drop TableLayoutPanel
        /// </summary>
        /// <param name="sender">TableLayoutPanel, w którym upuszcza się przycisk</param>
        /// <param name="e">Informacje o aktualnym położeniu</param>
        private void Event_DragDrop(object sender, DragEventArgs e)
        {
            if (sender is TableLayoutPanel panel)
            {
                // Gets the dragged button back from the data object set by DoDragDrop in
                // Button_MouseDownLeft.
                var buttonControlToDrop = (TransactionButtonControl)e.Data.GetData(typeof(TransactionButtonControl));
                // A button returning to the list loses any merged spans, so if it is dragged into
                // a grid again it starts as a single cell.
                if (panel == ButtonListTableLayoutPanel)
                {
                    this.ContainerWorkflowTableLayoutPanel.SetColumnSpan(buttonControlToDrop, 1);
                    this.ContainerWorkflowTableLayoutPanel.SetRowSpan(buttonControlToDrop, 1);
                }
                DoDrop(panel, buttonControlToDrop, e);
            }

        }
        /// <summary>
        /// Umieszczenie przycisku w TableLayoutPanel
        /// </summary>
        /// <param name="panel">pole w ktorym zosatnie upuszczony przycisk</param>
        /// <param name="buttonToDrop">przycisk do upuszczenia</param>
        /// <param name="e">eventy</param>
        private void DoDrop(TableLayoutPanel panel, TransactionButtonControl buttonToDrop, DragEventArgs e)
        {

            // Dropping on the list returns the button to its own reserved row, SourceRow. That row
            // was collapsed to height 0 when the button left, and restoring a height of 55 makes
            // it visible again.
            if (panel == ButtonListTableLayoutPanel)
            {
                if (!buttonToDrop.IsContainer)
                {
                    panel.RowStyles[buttonToDrop.SourceRow].Height = 55;
                    
                    panel.Controls.Add(buttonToDrop, 0, buttonToDrop.SourceRow);

                }
                else
                {
                    // A container dropped back on the list empties itself: every button in its
                    // nested grid goes back to its list row, and then the container button is
                    // removed from its grid.
                    var container = ListContainerButtons.FirstOrDefault(prp => prp.Key == buttonToDrop).Value;
                    if (container == null) return;
                    TableLayoutControlCollection coll = container.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.Controls;

                    // The count is read once because adding a control to another panel takes it
                    // out of its old parent, so coll shrinks as the loop runs and coll[0] is
                    // always the next button. For example, with 3 buttons the loop moves coll[0]
                    // three times.
                    int z = container.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.Controls.Count;

                    for (int i = 0; i < z; i++)
                    {
                        var tr = coll[0] as TransactionButtonControl;
                        panel.RowStyles[tr.SourceRow].Height = 55;
                        panel.Controls.Add(tr, 0, tr.SourceRow);
                    }
                    buttonToDrop.Parent.Controls.Remove(buttonToDrop);
                }

                return;
            }
            // Hit-tests the drop point against each grid cell by adding up row heights and column
            // widths into cell rectangles. The drop position is in screen coordinates and is
            // converted to panel coordinates first. For example, with rows [50, 50] and columns
            // [100, 100], a drop at panel point (150, 70) matches row 1, column 1.
            int row = 0;

            int deltaRow = 0;
            foreach (var rowH in panel.GetRowHeights())
            {
                int column = 0;
                int deltaColumn = 0;
                foreach (var columnW in panel.GetColumnWidths())
                {
                    var cellRectangle = new Rectangle(deltaColumn, deltaRow, columnW, rowH);
                    if (cellRectangle.Contains(panel.PointToClient(new Point(e.X, e.Y)))
                        && ToDoDrop(panel, buttonToDrop, row, column))
                    {
                        // Dragging the list's template container button does not move it. A new
                        // container button and a new nested ContainerWorkflowDetails are created
                        // instead, so the template stays in the list for reuse.
                        if (buttonToDrop.IsContainer && buttonToDrop.Parent == ButtonListTableLayoutPanel)
                        {
                            var buttonContainer = GetNewContainerButton();
                            panel.Controls.Add(buttonContainer, column, row);

                            ListContainerButtons.Add(new KeyValuePair<TransactionButtonControl, ContainerWorkflowDetails>(buttonContainer, new ContainerWorkflowDetails(this._conn, this.MainWorkflowControl, ButtonListTableLayoutPanel)));
                            var container = ListContainerButtons.FirstOrDefault(prp => prp.Key == buttonContainer).Value;
                            // The name uses the list count after the add, so the first container
                            // on an empty list becomes "Container 1".
                            container.SetName("Container " + ListContainerButtons.Count);
                            buttonContainer.SetText("Container " + ListContainerButtons.Count);
                            // The nested details control is added next to the main workflow
                            // control, hidden behind it until DoOpenContainer shows it.
                            this.MainWorkflowControl.Parent.Controls.Add(container);
                           ( this.MainWorkflowControl.Parent as WorkflowManagerForm).ContainerCustomizator.Reload(false);

                            return;
                        }

                        // A button leaving the list keeps its row, with its height set to 0, so
                        // that SourceRow indexes of the other buttons stay valid and it can later
                        // return to the same place.
                        if (buttonToDrop.Parent == ButtonListTableLayoutPanel)
                        {


                            ButtonListTableLayoutPanel.RowStyles[buttonToDrop.SourceRow].Height = 0;

                        }
                            

                        // Adding a control that already sits in this panel just moves it to the
                        // new cell.
                        panel.Controls.Add(buttonToDrop, column, row);



                        return;
                    }

                    deltaColumn = deltaColumn + columnW;
                    column++;
                }

                deltaRow = deltaRow + rowH;
                row++;
            }
        }

        /// <summary>
        /// Funkcja do oceny czy można dodać przycisk w danym miejscu
        /// </summary>
        /// <param name="buttonToDrop">Przycisk do upuszczenia</param>
        /// <param name="row">Wiersz docelowy</param>
        /// <param name="column">Kolumna docelowa</param>
        /// <returns></returns>
        private bool ToDoDrop(TableLayoutPanel panel, Button buttonToDrop, int row, int column)
        {
            // Uses the span the button already has, so a merged button needs its whole area free.
            // For example, with row 1, row span 2 and RowCount 3, rows 1 to 2 fit; with RowCount 2
            // it is rejected.
            var rowSpan = panel.GetRowSpan(buttonToDrop);
            var columnSpan = panel.GetColumnSpan(buttonToDrop);
            var rowHight = row + rowSpan;
            var columnWidth = column + columnSpan;
            if (rowHight > panel.RowCount || columnWidth > panel.ColumnCount) return false;
            for (int i = row; i < row + rowSpan; i++)
            {
                for (int j = column; j < column + columnSpan; j++)
                {
                    var obj = panel.GetControlFromPosition(j, i);

                    // Cells covered by the dragged button itself count as free, so a merged button
                    // can be moved by part of its own width or height.
                    if (obj != null && obj != buttonToDrop) return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Wykonanie mergu w wierszu
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void DoMergeRow(object sender, EventArgs e)
        {
            // The button is found through the context menu that raised the item. Merging always
            // acts on this instance's grid, and that works because each grid's buttons carry that
            // grid's customizator handlers.
            var buttonSource = (sender as MenuItem).GetContextMenu().SourceControl as TransactionButtonControl;
            var row = ContainerWorkflowTableLayoutPanel.GetRow(buttonSource);
            var rowSpan = ContainerWorkflowTableLayoutPanel.GetRowSpan(buttonSource);

            var col = ContainerWorkflowTableLayoutPanel.GetColumn(buttonSource);
            var colSpan = ContainerWorkflowTableLayoutPanel.GetColumnSpan(buttonSource);
            // Growing needs one more row below the current span. For example, with row 0, span 1
            // and RowCount 2, the check gives 0+1+1 = 2, which is not above 2, so row 1 is checked
            // next.
            if (rowSpan + row + 1 > ContainerWorkflowTableLayoutPanel.RowCount) return;

            // Every column the button covers must be free in the row just below its span; if any
            // cell there holds another control, nothing changes.
            for (var hr = col; hr < col + colSpan; hr++)
            {
                var ctrl = ContainerWorkflowTableLayoutPanel.GetControlFromPosition(hr, row + rowSpan);
                if (ctrl != null && ctrl != buttonSource) return;

            }

            ContainerWorkflowTableLayoutPanel.SetRowSpan(buttonSource, rowSpan + 1);
        }

        /// <summary>
        /// Wykonanie mergu w kolumnie
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void DoMergeColumn(object sender, EventArgs e)
        {

            var buttonSource = (sender as MenuItem).GetContextMenu().SourceControl as TransactionButtonControl;

            var col = ContainerWorkflowTableLayoutPanel.GetColumn(buttonSource);
            var colSpan = ContainerWorkflowTableLayoutPanel.GetColumnSpan(buttonSource);
            var row = ContainerWorkflowTableLayoutPanel.GetRow(buttonSource);
            var rowSpan = ContainerWorkflowTableLayoutPanel.GetRowSpan(buttonSource);

            // Same rule as a row merge, turned sideways: the column right after the span must
            // exist and be free for every row the button covers.
            if (colSpan + col + 1 > ContainerWorkflowTableLayoutPanel.ColumnCount) return;

            for (var hr = row; hr < row + rowSpan; hr++)
            {
                var ctrl = ContainerWorkflowTableLayoutPanel.GetControlFromPosition(colSpan + col, hr);
                if (ctrl != null && ctrl != buttonSource) return;

            }
            ContainerWorkflowTableLayoutPanel.SetColumnSpan(buttonSource, colSpan + 1);
        }

        /// <summary>
        /// Cofnięcie mergu w wierszu
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void DoUndoMergeRow(object sender, EventArgs e)
        {

            var buttonSource = (sender as MenuItem).GetContextMenu().SourceControl as TransactionButtonControl;
            var row = ContainerWorkflowTableLayoutPanel.GetRow(buttonSource);
            var rowSpan = ContainerWorkflowTableLayoutPanel.GetRowSpan(buttonSource);
            // The span never goes below 1. Undoing a merge on a single-row button does nothing.
            rowSpan--;
            if (rowSpan == 0) return;

            ContainerWorkflowTableLayoutPanel.SetRowSpan(buttonSource, rowSpan);


        }

        /// <summary>
        /// Cofnięcie mergu w kolumnie
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void DoUndoMergeColumn(object sender, EventArgs e)
        {
            var buttonSource = (sender as MenuItem).GetContextMenu().SourceControl as TransactionButtonControl;

            var col = ContainerWorkflowTableLayoutPanel.GetColumn(buttonSource);
            var colSpan = ContainerWorkflowTableLayoutPanel.GetColumnSpan(buttonSource);
            colSpan--;
            // The column span never goes below 1, as with rows.
            if (colSpan == 0) return;
            ContainerWorkflowTableLayoutPanel.SetColumnSpan(buttonSource, colSpan);

        }

        /// <summary>
        /// Reset zmian w grid layout
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void DoReset(object sender, EventArgs e)
        {
            // Puts the button back to a single cell in this grid without moving its anchor cell.
            var buttonSource = (sender as MenuItem).GetContextMenu().SourceControl as TransactionButtonControl;
            ContainerWorkflowTableLayoutPanel.SetColumnSpan(buttonSource, 1);
            ContainerWorkflowTableLayoutPanel.SetRowSpan(buttonSource, 1);
        }


        /// <summary>
        /// Zmiana nazwy na kontenerze
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ChangeNameContainer(object sender, EventArgs e)
        {
            var buttonSource = (sender as MenuItem).GetContextMenu().SourceControl as TransactionButtonControl;

            // The dialog starts with the current button text and opens where the button is.
            var changeNameForm = new SetNameContainerForm(buttonSource.Text, "Name Container");
            changeNameForm.Location = buttonSource.Location;
            changeNameForm.ShowDialog();
            if (changeNameForm.DialogResult == DialogResult.OK)
            {
                // The button caption and the nested container's name are both updated so they stay
                // the same.
                buttonSource.Text = changeNameForm.ContainerName;
                var container = ListContainerButtons.FirstOrDefault(prp => prp.Key == buttonSource).Value;
                container.SetName(changeNameForm.ContainerName);
            }
        }

        /// <summary>
        /// Metoda otwierająca kontener
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void DoOpenContainer(object sender, EventArgs e)
        {
            var buttonSource = (sender as MenuItem).GetContextMenu().SourceControl as TransactionButtonControl;

            // A container button loaded from elsewhere may have no details yet, so its nested view
            // is created the first time it is opened and reused after that.
            if (!ListContainerButtons.Exists(prp => prp.Key == buttonSource))
            {
                ListContainerButtons.Add(new KeyValuePair<TransactionButtonControl, ContainerWorkflowDetails>(buttonSource, new ContainerWorkflowDetails(this._conn, MainWorkflowControl, ButtonListTableLayoutPanel)));
                MainWorkflowControl.Parent.Controls.Add(ListContainerButtons.FirstOrDefault(prp => prp.Key == buttonSource).Value);
            }
            var containter = ListContainerButtons.FirstOrDefault(prp => prp.Key == buttonSource).Value;
            // The nested customizator takes the list buttons' handlers and hides the container
            // button, so list drags now land in this container.
            containter.ContainerCustomizator.Reload(true);
            // The container is resized first and then named, shown and brought to the front over
            // the main workflow control.
            Resize(containter);
            containter.SetName(buttonSource.Text);
            containter.Show();
            containter.BringToFront();
        }
        /// <summary>
        /// Gives the nested view the main workflow control's size so it covers it exactly, and
        /// centers an auto-sized title.
        /// </summary>
        private void Resize(ContainerWorkflowDetails container)
        {
            Size size = new Size(this.MainWorkflowControl.Size.Width,this.MainWorkflowControl.Size.Height);
            container.Size = size;
            container.titleLabelContainer.AutoSize = true;
            container.titleLabelContainer.TextAlign = ContentAlignment.MiddleCenter;
        }

        #endregion
        #region privateMethod
        /// <summary>
        /// Ładowanie dostępnych przycisków transakcji do listy dostepnych
        /// </summary>
        private void LoadButtonTransaction(bool firstLoad)
        {
            // _loaded is static, so the list is filled once per process unless firstLoad forces a
            // rebuild. Nested customizators, which are created with firstLoad false, skip this
            // block.
            if (!_loaded|firstLoad)
            {           

                // These delegates are recorded so that a later Reload from another instance can
                // detach them from the list buttons.
                _listEventHandlerButton.Add(Button_MouseDownLeft);
                _listEventHandlerButton.Add(Button_MouseDownRight);

                List<TransactionButtonControl> controls = new List<TransactionButtonControl>();

                var items = WorkflowTemplateManager.Manager.GetButtonAvailableListFromXML();
                TemplateModel templateModel = new TemplateModel();
                _loaded = true;
                // A missing template leaves templateModel empty, and then every button goes to the
                // list.
                bool templateExist = WorkflowTemplateManager.Manager.TemplateExist(_conn,templateName);
                if (templateExist)
                {
                    templateModel = WorkflowTemplateManager.Manager.GetTemplateModel(_conn, templateName);
                }
                // Each available item gets its own list row, created at height 0, with its index
                // kept as SourceRow so drops back to the list return it to the same row.
                for (var index = 0; index < items.Count(); index++)
                {
                    ButtonListTableLayoutPanel.RowCount++;
                    ButtonListTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 0));
                    
                    var buttonList = items[index];
                        TransactionButtonControl buttonControl = new TransactionButtonControl(false);

                    buttonControl.SetName(buttonList.Uid);
                    buttonControl.SetText(buttonList.Specyfic.Title);
                    
                    buttonControl.ItemToWorkflow = buttonList;
                        buttonControl.SourceRow = index;


                    // Buttons the template already uses are held back in controls and placed into
                    // the grids below. Buttons it does not use are shown in the list at height 55
                    // with this instance's handlers.
                    if (templateExist&&templateModel.UsedButton.Contains(buttonList.Uid))
                    {
                        controls.Add(buttonControl);
                    }
                    else
                    {
                        buttonControl.MouseDown += Button_MouseDownLeft;
                        buttonControl.MouseDown += Button_MouseDownRight;
                        ButtonListTableLayoutPanel.RowStyles[index] = new RowStyle(SizeType.Absolute, 55);

                        ButtonListTableLayoutPanel.Controls.Add(buttonControl, 0, index);
                    }
                    

                    
                }
                // The template container button goes into a new row after the item rows, always
                // visible at height 55.
                var buttonContainer = new TransactionButtonControl(true);
                buttonContainer.SetName("Container");
                buttonContainer.SetText("Container");
                buttonContainer.MouseDown += Button_MouseDownLeft;
                buttonContainer.MouseDown += Button_MouseDownRight;
                buttonContainer.SourceRow = ButtonListTableLayoutPanel.RowCount - 1;
                ButtonListTableLayoutPanel.RowCount++;
                ButtonListTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 55));

                ButtonListTableLayoutPanel.Controls.Add(buttonContainer, 0, ButtonListTableLayoutPanel.RowCount-1);
                if (templateExist)
                {
                    // Adds RowNumber - 1 rows and ColumnNumber - 1 columns, each styled at 50
                    // percent. For example, a saved 3x2 grid adds 2 rows and 1 column.
                    for (int i = 1; i < templateModel.MainContainer.RowNumber; i++)
                    {
                        ContainerWorkflowTableLayoutPanel.RowCount++;
                        ContainerWorkflowTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
                    }
                    for (int i = 1; i < templateModel.MainContainer.ColumnNumber; i++)
                    {
                        ContainerWorkflowTableLayoutPanel.ColumnCount++;
                        ContainerWorkflowTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
                    }

                    foreach (var item in templateModel.MainContainer.ListButton)
                    {                        
                        // Saved containers are rebuilt fully: a new container button, its nested
                        // details named as saved, and its nested grid filled from the
                        // ContainerModel with the same name.
                        if (item.IsContainer)
                        {
                            TransactionButtonControl button = GetNewContainerButton();
                            button.SetText(item.Name);
                            button.SetName(item.Name);

                            ListContainerButtons.Add(new KeyValuePair<TransactionButtonControl, ContainerWorkflowDetails>(button, new ContainerWorkflowDetails(this._conn, MainWorkflowControl, ButtonListTableLayoutPanel)));
                            var container = ListContainerButtons.FirstOrDefault(prp => prp.Key == button).Value;
                            container.SetName(item.Name);
                            MainWorkflowControl.Parent.Controls.Add(container);

                            ContainerModel containerModel = templateModel.ListContainer.FirstOrDefault(prp => prp.Name == button.GetText());
                            for (int i = 1; i < containerModel.RowNumber; i++)
                            {
                                container.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.RowCount++;
                                container.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
                            }
                            for (int i = 1; i < containerModel.ColumnNumber; i++)
                            {
                                container.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.ColumnCount++;
                                container.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
                            }
                            foreach (var buttonInContainer in containerModel.ListButton)
                            {
                                var tr = controls.FirstOrDefault(prp => prp.Name == buttonInContainer.Name);
                                // Buttons inside a container get the nested customizator's
                                // handlers, so their merge menu and drags act on the nested grid.
                                tr.MouseDown += container.ContainerCustomizator.Button_MouseDownLeft;
                                tr.MouseDown += container.ContainerCustomizator.Button_MouseDownRight;
                                container.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.Controls.Add(tr, buttonInContainer.ColumnStart, buttonInContainer.RowStart);
                                // Spans are set after Add, because a control's span in the panel
                                // applies to where it was placed.
                                container.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.SetRowSpan(tr, buttonInContainer.RowSpan);
                                container.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.SetColumnSpan(tr, buttonInContainer.ColumntSpan);

                            }
                            ContainerWorkflowTableLayoutPanel.Controls.Add(button, item.ColumnStart, item.RowStart);
                            ContainerWorkflowTableLayoutPanel.SetRowSpan(button, item.RowSpan);
                            ContainerWorkflowTableLayoutPanel.SetColumnSpan(button, item.ColumntSpan);
                            // Container items are finished here; the code below places ordinary
                            // buttons into the main grid.
                            continue;
                        }
                        // Ordinary saved buttons are found among the held-back controls by name,
                        // then placed at their saved cell and spans.
                        var wft = controls.FirstOrDefault(prp => prp.Name == item.Name);
                        wft.MouseDown += Button_MouseDownLeft;
                        wft.MouseDown += Button_MouseDownRight;
                        ContainerWorkflowTableLayoutPanel.Controls.Add(wft, item.ColumnStart, item.RowStart);
                        ContainerWorkflowTableLayoutPanel.SetRowSpan(wft, item.RowSpan);
                        ContainerWorkflowTableLayoutPanel.SetColumnSpan(wft, item.ColumntSpan);

                    }
                }


                // GrowOnly lets the grid expand to fit the cells it now has, but it never shrinks.
                ContainerWorkflowTableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowOnly;
                ContainerWorkflowTableLayoutPanel.AutoSize = true;
                // A final row of height 0 is added after the container button in the list.
                ButtonListTableLayoutPanel.RowCount++;
                ButtonListTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 0));
            }

        }

        /// <summary>
        /// Zwraca nowy przycisk kontenera
        /// </summary>
        /// <returns>przyisk kontenera</returns>
        private TransactionButtonControl GetNewContainerButton()
        {
            // Creates a fresh container button wired with this instance's drag and menu handlers;
            // the callers set its caption and add it to a grid.
            var buttonContainer = new TransactionButtonControl(true);
            buttonContainer.SetName("Container");
            buttonContainer.SetText("Container");
            buttonContainer.MouseDown += Button_MouseDownLeft;
            buttonContainer.MouseDown += Button_MouseDownRight;
            return buttonContainer;
        }

        #endregion
    }
}
