/*
 * Builds an HTML memory report for a disposable form and writes it to a file. The constructor
 * stores the output folder, an optional file name and the cell colours, and creates one
 * StringBuilder. Generate appends a header table and then a single-column block for the form and
 * each of its descendants, visited depth-first through ChildObjects. Save writes whatever the
 * buffer holds. The buffer is never cleared, so calling Generate twice puts two full documents
 * into Html.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace CylaLia.Core.UI.Disposable.Base
{
    internal class DisposableHtmlGenerator
    {
        /// <summary>
        /// Returns the buffer's current text, which is an empty string until Generate has run.
        /// </summary>
        public string Html
        {
            get
            {
                return _html.ToString();
            }
        }

        /// <summary>
        /// Default cell colours: the yellow one fills label and value cells, and green or red fills
        /// the release cell depending on IsAllowedToRelease.
        /// </summary>
        private string _redColor = "#FF7563";
        private string _greenColor = "#B5FF60";
        private string _yellowColor = "#DFDFDF";
        private string _htmlFilePath = "";
        private string _htmlFileName = "";

        private StringBuilder _html = null;

        // Table
        private string _tableRowHeader = @"<tr align=""center"" valign=""middle"">";
        private string _objectTypeCell = @"<th bgcolor=""{0}"">Object Type</th>";
        private string _objectIdCell = @"<th bgcolor=""{0}"">Object ID</th>";
        private string _allowToReleaseCell = @"<th bgcolor=""{0}"">Allowed to Release?</th>";
        /// <summary>
        /// {0} receives a colour and {1} the displayed text, which is inserted as is.
        /// </summary>
        private string _cellValue = @"<td bgcolor=""{0}"">{1}</td>";
        private string _allowToReleaseCellValue = @"<td bgcolor=""{0}"">{1}</td>";

        private string _yes = @"Yes";
        private string _no = @"No";

        /// <summary>
        /// Blank spacer row, added after each child whose parent has more than one child.
        /// </summary>
        private string _emptyTableRow = @"<tr><td>&nbsp;</td></tr>";
        /// <summary>
        /// {0} receives the nesting depth, so this first indent cell spans that many columns.
        /// </summary>
        private string _combinedCells = @"<td colspan=""{0}""></td>";

        private string _emptyCell = @"<td></td>";

        private string _closeTableRow = "</tr>";

        /// <summary>
        /// An empty colour argument keeps its default, and an empty fileName makes Save build a
        /// timestamped name.
        /// </summary>
        public DisposableHtmlGenerator(string htmlFilePath, string fileName = "", string redColor = "", string greenColor = "", string yellowColor = "")
        {
            _htmlFilePath = htmlFilePath;
            _htmlFileName = fileName;

            // Change colors
            if (!string.IsNullOrEmpty(redColor))
            {
                _redColor = redColor;
            }
            if (!string.IsNullOrEmpty(greenColor))
            {
                _greenColor = greenColor;
            }
            if (!string.IsNullOrEmpty(yellowColor))
            {
                _yellowColor = yellowColor;
            }

            // Created once per instance and shared by every later Generate call.
            _html = new StringBuilder();
        } // DisposableHtmlGenerator

        /// <summary>
        /// Generate html file
        /// </summary>
        public void Generate(DisposableBase form)
        {
            // Only forwards to CreateHtml; the bare throw rethrows with the original stack trace.
            try
            {
                // Create html
                CreateHtml(form);
            }
            catch (Exception)
            {
                throw;
            }
        } // Generate

        public void Save()
        {
            try
            {
                // Without a file name, the name uses the current local time down to five
                // fractional-second digits.
                string path = Path.Combine(_htmlFilePath, !string.IsNullOrEmpty(_htmlFileName) ? _htmlFileName : string.Format(@"DisposableForm_{0}.html", DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss_fffff")));

                // StreamWriter overwrites any existing file at this path, and the using block
                // flushes and closes it.
                using (StreamWriter file = new StreamWriter(path))
                {
                    file.WriteLine(Html);
                }
            }
            catch (Exception)
            {
                throw;
            }
        } // Save

        /// <summary>
        /// To create the html structure
        /// </summary>
        /// <param name="form">Form</param>
        private void CreateHtml(DisposableBase form)
        {
            // Read once so the Date and Time cells come from the same instant.
            DateTime time = DateTime.Now;

            _html.AppendLine(@"<HTML><HEAD><TITLE>Disposable Form Memory Diagram</TITLE><STYLE TYPE=""text/css""> BODY { color:black; background-color:silver; font-family:calibri;arial;tahoma; } </STYLE></HEAD><BODY>");

            _html.AppendLine(@"<font size=""5"">Disposable Form Memory Diagram</font><br /><br />");

            // UniqueID and TypeEx require the form to be a Form.DisposableForm; for any other
            // DisposableBase, the as-cast yields null and a NullReferenceException is thrown here.
            _html.AppendLine(string.Format(@"<TABLE border=""1"" bordercolor=""black""><tr align=""center"" valign=""middle""><th>Date:</th><td>{0}</td></tr><tr align=""center"" valign=""middle""><th>Time:</th><td>{1}</td></tr><tr align=""center"" valign=""middle""><th>Form ID:</th><td>{2}</td></tr><tr align=""center"" valign=""middle""><th>Form Type:</th><td>{3}</td></tr></TABLE>",
                                        time.ToString("yyyy-MM-dd"),
                                        time.ToString("HH:mm:ss"),
                                        ((form as Form.DisposableForm).UniqueID),
                                        ((form as Form.DisposableForm).TypeEx)));

            // Generate Main Node
            _html.AppendLine("<br /><br /><TABLE>");

            // Each label and each value gets its own row, so the root object takes six rows
            // stacked in one column.
            _html.AppendLine(_tableRowHeader);
            _html.AppendLine(string.Format(_objectTypeCell, _yellowColor));
            _html.AppendLine(_closeTableRow);

            _html.AppendLine(_tableRowHeader);
            _html.AppendLine(string.Format(_cellValue, _yellowColor, Enum.GetName(typeof(DisposableType), form.Information.Type)));
            _html.AppendLine(_closeTableRow);

            _html.AppendLine(_tableRowHeader);
            _html.AppendLine(string.Format(_objectIdCell, _yellowColor));
            _html.AppendLine(_closeTableRow);

            _html.AppendLine(_tableRowHeader);
            _html.AppendLine(string.Format(_cellValue, _yellowColor, form.Information.Id));
            _html.AppendLine(_closeTableRow);

            _html.AppendLine(_tableRowHeader);
            _html.AppendLine(string.Format(_allowToReleaseCell, _yellowColor));
            _html.AppendLine(_closeTableRow);

            _html.AppendLine(_tableRowHeader);
            // Both the colour and the text come from IsAllowedToRelease: green with Yes, or red
            // with No.
            _html.AppendLine(string.Format(_allowToReleaseCellValue, form.IsAllowedToRelease ? _greenColor : _redColor, form.IsAllowedToRelease ? _yes : _no));
            _html.AppendLine(_closeTableRow);

            // Starts at the default level 0, so direct children are indented by one cell.
            CreateChildHtml(form);

            _html.AppendLine("</TABLE></BODY></HTML>");
        } // CreateHtml

        /// <summary>
        /// Generate childs
        /// </summary>
        /// <param name="obj">Obj</param>
        private void CreateChildHtml(DisposableBase obj, int level = 0)
        {
            // Number of indent cells placed before every row of this object's children.
            int childLevel = level + 1;

            // Each child's value is cast to DisposableBase, and its whole subtree is emitted
            // before the next sibling.
            foreach (KeyValuePair<string, IDisposableBase> child in obj.ChildObjects)
            {
                // Object Type
                _html.AppendLine(_tableRowHeader);
                JustifyChild(childLevel);
                _html.AppendLine(string.Format(_objectTypeCell, _yellowColor));
                _html.AppendLine(_closeTableRow);

                _html.AppendLine(_tableRowHeader);
                JustifyChild(childLevel);
                _html.AppendLine(string.Format(_cellValue, _yellowColor, Enum.GetName(typeof(DisposableType), (child.Value as DisposableBase).Information.Type)));
                _html.AppendLine(_closeTableRow);

                // Object ID
                _html.AppendLine(_tableRowHeader);
                JustifyChild(childLevel);
                _html.AppendLine(string.Format(_objectIdCell, _yellowColor));
                _html.AppendLine(_closeTableRow);

                _html.AppendLine(_tableRowHeader);
                JustifyChild(childLevel);
                _html.AppendLine(string.Format(_cellValue, _yellowColor, (child.Value as DisposableBase).Information.Id));
                _html.AppendLine(_closeTableRow);

                // Allowed to release
                _html.AppendLine(_tableRowHeader);
                JustifyChild(childLevel);
                _html.AppendLine(string.Format(_allowToReleaseCell, _yellowColor));
                _html.AppendLine(_closeTableRow);

                _html.AppendLine(_tableRowHeader);
                JustifyChild(childLevel);
                _html.AppendLine(string.Format(_allowToReleaseCellValue, (child.Value as DisposableBase).IsAllowedToRelease ? _greenColor : _redColor, (child.Value as DisposableBase).IsAllowedToRelease ? _yes : _no));
                _html.AppendLine(_closeTableRow);

                CreateChildHtml((child.Value as DisposableBase), childLevel);

                // A parent with a single child adds no spacer; with two or more children, a spacer
                // follows every child, including the last one.
                if (obj.ChildObjects.Count > 1)
                {
                    _html.AppendLine(_emptyTableRow);
                }
            }
        } // CreateChildHtml

        /// <summary>
        /// Writes childLevel cells in total: one spanning childLevel columns, then childLevel - 1
        /// empty cells. For example, level 2 gives &lt;td
        /// colspan="2"&gt;&lt;/td&gt;&lt;td&gt;&lt;/td&gt;. Level 0 writes nothing.
        /// </summary>
        private void JustifyChild(int childLevel)
        {
            for (int i = 0; i < childLevel; i++)
            {
                if (i == 0)
                {
                    // Append rather than AppendLine keeps the indent cells and the following cell
                    // on the same text line.
                    _html.Append(string.Format(_combinedCells, childLevel));
                }
                else
                {
                    _html.Append(_emptyCell);
                }
            }
        } // JustifyChild
    }
}
