/*
 * Presents a search box above a Resco AdvancedList and narrows the list as the user types. The
 * unfiltered source is kept in `_data`. Each filter pass puts either a filtered copy of it or
 * `_data` itself into the list's DataSource. Set DisplayFields before filtering or reading values:
 * it builds the row templates, the filter searches those fields, and GetValue sizes an array from
 * their count. Callers read the selection through ReturnValue or DisplayValue, and the
 * SelectedValue event fires only in single-select mode.
 */
namespace CylaLia.Controls
{
    #region Using Directive

    using System;
    using System.Data;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Globalization;
    using Resco.Controls.CommonControls;
    using Resco.Controls.AdvancedList;
    using Resco.Drawing;
    using Alignment = Resco.Controls.AdvancedList.Alignment;
    using System.Reflection;
    using System.IO;
    using System.Text;
    using Newtonsoft.Json.Linq;
    using System.Collections.Generic;
    using System.Linq;
    using CylaLia.WebAPI.Model.BusinessItem;
    #endregion

    public class FilterList : System.Windows.Forms.UserControl
    {
		TouchTextBox _tbxFilterText;
		AdvancedList _list;
		string[] _searchFields;
		string _selectStatment;
		string _selectParamValue;
		string _returnValue;
		string _valueFields;
		string[] _displayValue;
		bool _multiSelect;
		string[] _displayFields;
		/// <summary>
		/// Unfiltered source given through Data; filtering replaces only the list's DataSource, so
		/// clearing the search text restores this object.
		/// </summary>
		object _data;

		public event EventHandler SelectedValue;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Sizes come from the 224x299 size set by InitializeComponent: with a 21-pixel text box
		/// the list starts at y = 5 + 21 + 10 = 36 and is 299 - 2 - 21 - 20 - 21 = 235 high.
		/// </summary>
		public FilterList()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			_tbxFilterText = new TouchTextBox();
			_tbxFilterText.Location = new Point(3, 3);
			_tbxFilterText.Size = new Size(this.Width - 6, 21);
			_tbxFilterText.BorderStyle = Resco.Controls.RescoBorderStyle.Fixed3D;
			_tbxFilterText.DefaultText = "Wyszukiwanie";
			// Filtering runs on every text change, including text set through SelectParamValue.
			_tbxFilterText.TextChanged += new EventHandler(_tbxFilterText_TextChanged);
			_list = new AdvancedList();
			_list.AutoSelectRow = false;
			_list.Border = false;
			_list.BorderStyle = BorderStyle.Fixed3D;
			_list.Size = new Size(this.Width, this.Height - 2 - _tbxFilterText.Height - 20 - _tbxFilterText.Height);
			_list.Location = new Point(0, 5 + _tbxFilterText.Height + 10);
			_list.ScrollbarOverlap = false;
			_list.TouchScrolling = true;
			_list.SelectionMode = default(Resco.Controls.AdvancedList.SelectionMode);
			_list.ShowScrollbar = false;
			_list.RowSelect += new RowEventHandler(_list_RowSelect);
			this.Controls.Add(_list);
			this.Controls.Add(_tbxFilterText);
			this.BackColor = Color.White;
		}

		void _tbxFilterText_TextChanged(object sender, EventArgs e)
		{
			OnFilterCriteriaChanged(_tbxFilterText.Text);
		}

		/// <summary>
		/// In multi-select mode no event is raised, so the caller has to read ReturnValue when it
		/// needs the selection.
		/// </summary>
		void _list_RowSelect(object sender, RowEventArgs e)
		{
			if (!MultiSelect && SelectedValue != null)
			{
				SelectedValue(this, EventArgs.Empty);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			
			base.OnPaint(e);
			
			Rectangle r = this.ClientRectangle;
			r.Height -= 1;
			r.Width -= 1;
		}

		/// <summary>
		/// Both fields are null-checked because InitializeComponent sets Size, and so can raise a
		/// resize, before the constructor creates them.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
            base.OnResize(e);

            if (_tbxFilterText != null)
                _tbxFilterText.Size = new Size(this.Width - 6, 21);

            if (_list != null)
                _list.Size = new Size(this.Width, this.Height - _list.Location.Y - 5);
		}

		/// <summary>
		/// Returns the named column of the selected row with double quotes trimmed from both ends.
		/// In multi-select mode the values of all selected rows are joined with ';' (rows "A" and
		/// "B" give "A;B"). With no selection but exactly one item, the first data row is used.
		/// Otherwise it returns an empty string, as it also does for a null property.
		/// </summary>
		public string GetValue( string property)
		{
			string ret = "";
			if (property != null)
			{ 
				// Needs DisplayFields to have been set, since the array is sized from its length.
				_displayValue = new string[_displayFields.Length];
				if (!this.MultiSelect)
				{
					if (_list.SelectedRow != null)
						ret = _list.SelectedRow[property].ToString().Trim('"');
				}
				else
				{
					if (_list.SelectedRows != null && _list.SelectedRows.Length>0)
					{
						ret = "";
						for(int i = 0; i<_list.SelectedRows.Length;i++)
						{
							if (!string.IsNullOrEmpty(ret))
								ret += ";";
							ret += _list.SelectedRows[i][property].ToString().Trim('"');
						}
					}
                    else if (this.ItemsCount == 1)
                    {
                        for (int i = 0; i < _valueFields.Length; i++)
                        {
                            ret = _list.DataRows[0][property].ToString().Trim('"');    
                        }
                    }
				}
			}
			return ret;
		}

		#region Properties
		public string[] SearchFields
		{
			get
			{
				return _searchFields;
			}
			set
			{
				_searchFields = value;
				OnSearchFieldsChanged();
			}
		}

		/// <summary>
		/// Assigning rebuilds the row templates, and the same fields are the ones the filter text
		/// is matched against.
		/// </summary>
		public string[] DisplayFields
		{
			get
			{
				return _displayFields;
			}
			set
			{
				_displayFields = value;
				prepareTemplate();
			}
		}

		/// <summary>
		/// Writing the text box raises TextChanged, so the list is filtered at once; the caret is
		/// then moved to the end of the text.
		/// </summary>
		public string SelectParamValue
		{
			get
			{
				return _selectParamValue;
			}
			set
			{
				_selectParamValue = value;
				_tbxFilterText.Text = _selectParamValue;
                _tbxFilterText.SelectionStart = _tbxFilterText.Text.Length;
                
			}
		}

        /// <summary>
        /// The getter always recomputes from the current selection, so a value given to the setter
        /// is replaced on the next read.
        /// </summary>
        public string ReturnValue
        {
            get
            {
                _returnValue = GetValue(this._valueFields);
                return _returnValue;
            }
            set
            {
                _returnValue = value;
            }
        }

        /// <summary>
        /// A single column name, passed as the property to GetValue.
        /// </summary>
        public string ValueFields
        {
            get
            {
                return _valueFields;
            }
            set
            {
                _valueFields = value;
            }
        }

        /// <summary>
        /// One-element array holding the ValueFields column value, not the display fields.
        /// </summary>
        public string[] DisplayValue
        {
            get
            {
                _displayValue = new string[1] { GetValue( this._valueFields ) };
                return _displayValue;
            }
        }

		public bool MultiSelect
		{
			get
			{
				return _multiSelect;                
			}
			set
			{
				_multiSelect = value;
				_list.MultiSelect = value;
			}
		}

		/// <summary>
		/// Loads rows through the connector with delayed loading and an expected count of 50;
		/// `_data` is not changed, so text filtering still works on whatever Data holds.
		/// </summary>
		public IDataConnector DataConnector
		{
			set
			{
				_list.DelayLoad = true;
				_list.ExpectedRows = 50;
                _list.DataConnector = value;				
				_list.LoadData();
			}
		}

		public object Data
		{
			get
            {
                return _data;
			}
			set 
			{
				_data = value;				
                _list.DataSource = _data;
                // Clears the active row so no row of the new source appears active.
                this._list.ActiveRowIndex = -1;
			}
		}

		/// <summary>
		/// Returns -1 when there is no source or the source is neither a DataTable nor a
		/// System.Array.
		/// </summary>
		public int ItemsCount
		{
			get
			{
				if (_list.DataSource != null)
				{
					if (_list.DataSource is System.Data.DataTable)
						return (_list.DataSource as System.Data.DataTable).Rows.Count;
					else if (_list.DataSource is System.Array)
						return (_list.DataSource as System.Array).Length;
				}
				return -1;
			}
		}
		#endregion

		#region Protected Members
		protected void OnDataChanged()
		{
		}

		protected void OnSearchFieldsChanged()
		{
			System.Text.StringBuilder b = new System.Text.StringBuilder();
		}

		/// <summary>
		/// An empty filter puts back the full `_data`. Otherwise rows whose value in any display
		/// field contains the text are kept, compared case-insensitively in the invariant culture.
		/// With filter "ab" and fields Name and City, a row {Name:"Abc", City:"Cab"} matches both
		/// fields but is kept once. Rows are ordered by the first field they matched.
		/// </summary>
		protected void OnFilterCriteriaChanged(string filterValue)
		{
            if (string.IsNullOrEmpty(filterValue)) 
            {
                _list.DataSource = _data;
            }
            else
            {
               
            
                if (_data != null)
                {
                    JArray jdata = _data as JArray;                    
                    if (jdata != null)
                    {
                        _displayFields.First();
                        List<JToken> searchResult = new List<JToken>();                       
                        for (int i = 0; i < _displayFields.Length; i++)
                        {
                            // AddRange enumerates the query inside this iteration, so the captured
                            // loop variable `i` still holds the current index.
                            searchResult.AddRange(jdata.Where(tk => tk.Value<string>(_displayFields[i]).ToLower(CultureInfo.InvariantCulture).Contains(filterValue.ToLower(CultureInfo.InvariantCulture))));
                        }
                        var searchedData = new JArray();
                        // Deep equality, so a row that matched several fields is added only once.
                        var comparer = new Newtonsoft.Json.Linq.JTokenEqualityComparer();
                        foreach (var item in searchResult)
                            if (!searchedData.Contains(item, comparer))
                                searchedData.Add(item);
                        int expectedRows = 0;
                        // No match leaves the list with a null source and zero expected rows
                        // instead of an empty array.
                        if (searchedData.Count == 0)
                        {
                            searchedData = null;
                        }
                        else
                        {
                            expectedRows = searchedData.Count;
                        }
                        // The update is batched and the selection cleared, so a row selected in
                        // the previous result is not reported afterwards.
                        _list.BeginUpdate();
                        _list.ExpectedRows = expectedRows;
                        _list.DataSource = searchedData;
                        _list.SelectedRow = null;
                        _list.EndUpdate();
                    }
                    else
                    {
                        var dataContainers = _data as SubBusinessItemContainers;

                        if (dataContainers != null)
                        {
                            var filteredData = new SubBusinessItemContainers();
                            for (int i = 0; i < _displayFields.Length; i++)
                            {
                                
                                // The Contains check skips items that an earlier field already
                                // added; this branch assigns an empty container when nothing
                                // matches.
                                filteredData.AddRange(dataContainers.Where(tk => !filteredData.Contains(tk) && tk[_displayFields[i]].ToString().ToLower(CultureInfo.InvariantCulture).Contains(filterValue.ToLower(CultureInfo.InvariantCulture))));
                            }
                            _list.BeginUpdate();
                            _list.ExpectedRows = filteredData.Count;
                            _list.DataSource = filteredData;
                            _list.SelectedRow = null;
                            _list.EndUpdate();
                        }
                    }
                }
            }
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Builds a normal and a selected template, each with one full-width, 20-pixel text cell
		/// per display field stacked vertically, so three fields give rows 60 pixels high. Cell
		/// width is taken from the list's width at call time.
		/// </summary>
		private void prepareTemplate()
		{
			this._list.Templates.Clear();
			
			// Initialize a new template
			RowTemplate template = new RowTemplate();
			RowTemplate templateSelected = new RowTemplate();
			RowTemplate templatePanel = new RowTemplate();
			int cellY = 0;	// position of next cell in template

            if (this._displayFields != null)
            {
                #region Calculation Cells Size
                int templateWidthForData = this._list.Width;
                int cellX = 0;
                int cellHeight = 20;
                #endregion
                #region Add Cell To List Template
                for (int i = 0; i < this._displayFields.Length; i++)
                {
                    TextCell textCell = new TextCell();
                    textCell.CellSource.SourceType = CellSourceType.AutoGenerated;
                    textCell.CellSource.ColumnName = this._displayFields[i];
                    textCell.Bounds = new Rectangle(cellX, cellY, templateWidthForData, cellHeight);
                    textCell.Alignment = Alignment.MiddleLeft;
                    // Add the cell to the template
                    template.CellTemplates.Add(textCell);
                    // Copies of the normal cell, so the selected row has the same layout and
                    // differs only in its background color.
                    TextCell selectedTextCell = new TextCell(textCell);
                    templateSelected.CellTemplates.Add(selectedTextCell);
                    TextCell panelTextCell = new TextCell(textCell);
                    panelTextCell.CellSource.SourceType = CellSourceType.Static;
                    cellY += cellHeight;

                }
            }
		    #endregion
		    #region Set Template Color
		    template.BackColor = Color.WhiteSmoke;
			templateSelected.BackColor = Color.DarkGray;
			templatePanel.GradientBackColor = new GradientColor(
				Color.WhiteSmoke, Color.Gainsboro, Color.Silver, Color.Gray, FillDirection.RightToLeft);
			template.Height = cellY;
			templateSelected.Height = cellY;
			templatePanel.Height = 21;
			#endregion
			#region Save Template 
			// Add returns the template's index, which the list uses to pick the template for
			// normal and selected rows.
			_list.TemplateIndex = this._list.Templates.Add(template);
			_list.SelectedTemplateIndex = this._list.Templates.Add(templateSelected);

			//Generate template xml and save to file
			string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
			path = Path.Combine(path, "template.xml");

			_list.SaveXml( path );
			#endregion
		}
		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// UserControl1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "UserControl1";
			this.Size = new System.Drawing.Size(224, 299);
			this.ResumeLayout(false);

		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
    }
}
