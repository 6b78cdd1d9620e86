/*
 * Runs a four-function calculator and a unit-of-measure converter on two tabs of a borderless
 * dialog. Every digit, operator, dot and = button goes to one click handler that switches on the
 * button's name. Digits and the dot build up the entry text, while an operator folds the entry
 * into a running total using the previously chosen operator and then records the new one, so
 * `_result` and `_lastoperation` carry the pending calculation between clicks. The first visit to
 * the converter tab loads the item's units from the server into two combo boxes, and the converter
 * writes its answer back into `_result` so Result reports it too.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CylaLia.Connection;
using CylaLia.WebAPI.Model;
using CylaLia.WebAPI.Model.BusinessItem;
using Newtonsoft.Json;
using OpenNETCF.IoC;

namespace CylaLia.Controls.Forms
{
    public partial class CalculatorForm : Form
    {
        /// <summary>
        /// Running total: each operator click folds the entry into it, and the converter overwrites
        /// it.
        /// </summary>
        private double _result = 0.0;
        public CalculatorForm()
        {
            InitializeComponent();
            tbxDigits.TextAlign = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Operator chosen by the previous operator click, applied only when the next operator or =
        /// arrives. Example: 5, +, 3, x: at + the value is None, so the total becomes 5; at x it is
        /// Add, so the total becomes 5 + 3 = 8 and the label shows "8 * ".
        /// </summary>
        private OperationEnum _lastoperation = OperationEnum.None;

        private void btn_Click(object sender, EventArgs e)
        {
            // The cast holds because the designer wires only buttons to this handler.
            var btn = (Button)sender;
            double digit = 0;

            if (!string.IsNullOrEmpty(tbxDigits.Text))
            {
                // Parsed with the invariant culture, so the entry must use '.' as its decimal
                // separator, which the dot branch and the key filter keep to; an empty entry
                // counts as 0.
                digit = double.Parse(tbxDigits.Text, System.Globalization.CultureInfo.InvariantCulture);
            }

            // Dispatch is on the designer Name, so renaming a button changes which branch runs;
            // any other name falls to the default branch, which appends the button's Text as a
            // digit.
            switch (btn.Name)
            {
                case "btnAdd":
                    _result = CalculateResult(_result, digit);
                    lblOperations.Text = _result.ToString() + " + ";
                    ClearDigits();
                    _lastoperation = OperationEnum.Add;
                    break;
                case "btnMultiply":
                    _result = CalculateResult(_result, digit);
                    lblOperations.Text = _result.ToString() + " * ";
                    ClearDigits();
                    _lastoperation = OperationEnum.Multiply;
                    break;
                case "btnDivide":
                    // With a zero entry the total and the pending operator are left as they were;
                    // only the label and the entry are cleared.
                    if (digit != 0)
                    {
                        _result = CalculateResult(_result, digit);
                        lblOperations.Text = _result.ToString() + " / ";
                        ClearDigits();
                        _lastoperation = OperationEnum.Divide;
                    }
                    else
                    {
                        lblOperations.Text = "";
                        ClearDigits();
                    }
                    break;
                case "btnSubstract":
                    _result = CalculateResult(_result, digit);
                    lblOperations.Text = _result.ToString() + " - ";
                    ClearDigits();
                    _lastoperation = OperationEnum.Substract;
                    break;
                case "btnResult":
                    // = applies the pending operator and then switches to Result mode, which
                    // decides how the next operator click treats the total.
                    _result = CalculateResult(_result, digit);
                    _lastoperation = OperationEnum.Result;
                    lblOperations.Text = _result.ToString();
                    tbxDigits.Text = _result.ToString();
                    ClearDigits();
                    break;
                case "btnDot":
                    // An empty entry becomes "0." and a second dot is ignored, so the text stays
                    // parseable.
                    if (string.IsNullOrEmpty(tbxDigits.Text))
                    {
                        tbxDigits.Text += "0.";
                    }
                    else if (!tbxDigits.Text.Contains("."))
                    {
                        tbxDigits.Text += ".";
                    }
                    break;
                default:
                    // A lone "0" is replaced rather than extended, so typing 0 then 7 gives "7",
                    // not "07".
                    if (tbxDigits.Text.Equals("0", StringComparison.InvariantCultureIgnoreCase))
                    {
                        tbxDigits.Text = "";
                    }
                    tbxDigits.Text += btn.Text;
                    break;
            }
        }

        /// <summary>
        /// Combines the total with the entry under `_lastoperation`. Under None or Clear the
        /// default branch makes the entry the new total, which is how the first number of a chain
        /// gets in.
        /// </summary>
        private double CalculateResult(double first, double second)
        {
            double result = 0;
            switch (_lastoperation)
            {
                case OperationEnum.Add:
                    result = first + second;
                    break;
                case OperationEnum.Substract:
                    result = first - second;
                    break;
                case OperationEnum.Multiply:
                    result = first * second;
                    break;
                case OperationEnum.Divide:
                    // For a zero divisor `result` keeps its initial 0.
                    if (second != 0)
                    {
                        result = first / second;
                    }
                    break;
                case OperationEnum.Result:
                    {
                        // In Result mode a zero entry keeps the total, so after 8 = the next +
                        // continues from 8; a non-zero entry starts over from that entry.
                        if (second == 0)
                        {
                            result = first;
                        }
                        else
                        {
                            result = second;
                        }
                    }
                    break;
                default:
                    result = second;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Focus goes back to the entry box so that keyboard typing continues after a button click.
        /// </summary>
        private void ClearDigits()
        {
            tbxDigits.Text = "";
            tbxDigits.Focus();
        }

        private void tbxDigits_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void tbxDigits_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and a first '.' get through; control keys such as Backspace are swallowed
            // too.
            e.Handled = !char.IsDigit(e.KeyChar) && e.KeyChar != '.' || e.KeyChar == '.' && tbxDigits.Text.Contains(".");
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearDigits();
            lblOperations.Text = "";
            _result = 0;
            // Clear mode sends the next CalculateResult to its default branch, so the next entry
            // becomes the new total.
            _lastoperation = OperationEnum.Clear;
        }


        /// <summary>
        /// While the total is still 0, the typed entry is returned instead, so typing 12 with no
        /// operator gives 12. If NumberParser throws, the exception is swallowed and `_result` is
        /// returned.
        /// </summary>
        public double Result
        {
            get
            {
                if (_result == 0 && !string.IsNullOrEmpty(tbxDigits.Text))
                {
                    try
                    {
                        return NumberParser.ParseToDouble(tbxDigits.Text);
                    }
                    catch
                    {
                    }
                }
                return _result;
            }
        }

        private void CalculatorForm_Load(object sender, EventArgs e)
        {
            // Centres the form on the primary screen. Example: a 1024x768 screen and a 174x281
            // form give x = 512 - 87 = 425 and y = 384 - 140 = 244.
            System.Drawing.Size screenSize = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Size;
            System.Drawing.Size formSize = Size;
            int x = screenSize.Width / 2 - formSize.Width / 2;
            int y = screenSize.Height / 2 - formSize.Height / 2;
            Location = new System.Drawing.Point(x, y);
        }

        private void lblOperations_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Units fetched for the item. It is set only after an OK response, so the request runs on
        /// each converter-tab visit until one succeeds, and then never again for this form.
        /// </summary>
        private CylaLia.WebAPI.Model.BusinessItem.SimpleBusinessItem[] _list;

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every tab switch in either direction, copying the current Result into the
            // converter's quantity box.
            tbxUomConverterQty.Text = Result.ToString();
            if (tabControl1.SelectedIndex == 1 && _list == null)
            {
                // The connection is taken from the IoC root work item; ItemCode and UomType go
                // into the query, so both should be set before the converter tab is opened.
                var res = OpenNETCF.IoC.RootWorkItem.Services.Get<ServerConnection>().Get(string.Format("api/items/uoms/?itemCode={0}&uomType={1}", ItemCode, UomType));
                if (res.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    SimpleBusinessItem[] list = JsonConvert.DeserializeObject<SimpleBusinessItem[]>(res.ResponseContent);
                    _list = list;
                    // Negative UomEntry values mark special units: -3 goes into To and is
                    // selected, -2 goes into From for type "P", and -1 goes into From for type
                    // "S".
                    if (list.Where(uom => uom.Header.GetValue<int>("UomEntry") < 0).Count() > 0)
                    {
                        var defaultUom = list.FirstOrDefault(uom => uom.Header.GetValue<int>("UomEntry") == -3);
                        if (defaultUom == null)
                        {
                            // Without a -3 entry every code is added to To and none is selected,
                            // so Calculate does nothing until the user picks one.
                            foreach (var value in list)
                            {
                                cmbUnitTo.Items.Add(value.Header["UomCode"]);
                            }
                        }
                        else
                        {
                            cmbUnitTo.Items.Add(defaultUom.Header["UomCode"]);
                            cmbUnitTo.SelectedIndex = 0;
                        }
                        // The type code is compared case-insensitively, so "p" and "P" take the
                        // same branch.
                        if (!string.IsNullOrEmpty(UomType) && UomType.Equals("P", StringComparison.InvariantCultureIgnoreCase))
                        {
                            var siUom = list.FirstOrDefault(uom => uom.Header.GetValue<int>("UomEntry") == -2);
                            if (siUom == null)
                            {
                                foreach (var value in list)
                                {
                                    cmbUnitFrom.Items.Add(value.Header["UomCode"]);
                                }
                                if (cmbUnitFrom.Items.Count > 0)
                                {
                                    cmbUnitFrom.SelectedIndex = 0;
                                }
                            }
                            else
                            {
                                cmbUnitFrom.Items.Add(siUom.Header["UomCode"]);
                                cmbUnitFrom.SelectedIndex = 0;
                            }
                        }
                        else if (!string.IsNullOrEmpty(UomType) && UomType.Equals("S", StringComparison.InvariantCultureIgnoreCase))
                        {
                            var siUom = list.FirstOrDefault(uom => uom.Header.GetValue<int>("UomEntry") == -1);
                            // Without a -1 entry every code goes into From and nothing is
                            // selected, unlike the "P" branch, which selects the first.
                            if (siUom == null)
                            {
                                foreach (var value in list)
                                {
                                    cmbUnitFrom.Items.Add(value.Header["UomCode"]);
                                }
                            }
                            else
                            {
                                cmbUnitFrom.Items.Add(siUom.Header["UomCode"]);
                                cmbUnitFrom.SelectedIndex = 0;
                            }
                        }
                        else
                        {
                            // For any other type only non-empty codes go into From, and the first
                            // one is selected.
                            foreach (var value in list)
                            {
                                if (!string.IsNullOrEmpty(value.Header.GetValue<string>("UomCode")))
                                {
                                    cmbUnitFrom.Items.Add(value.Header["UomCode"]);
                                }
                            }
                            if (cmbUnitFrom.Items.Count > 0)
                            {
                                cmbUnitFrom.SelectedIndex = 0;
                            }
                        }
                    }
                    else
                    {
                        // With no negative entries the same non-empty codes fill both boxes, and
                        // neither box gets a selection.
                        foreach (var value in list)
                        {
                            if (!string.IsNullOrEmpty(value.Header.GetValue<string>("UomCode")))
                            {
                                cmbUnitFrom.Items.Add(value.Header["UomCode"]);
                                cmbUnitTo.Items.Add(value.Header["UomCode"]);
                            }
                        }
                    }
                }
            }
        }

        private void btnUnitRecalculate_Click(object sender, EventArgs e)
        {
            // Returns silently until the units are loaded and a unit is selected in both boxes.
            if (_list == null || cmbUnitFrom.SelectedItem == null || cmbUnitTo.SelectedItem == null)
            {
                return;
            }
            string fromUnitCode = cmbUnitFrom.SelectedItem.ToString();
            string toUnitCode = cmbUnitTo.SelectedItem.ToString();
            if (string.IsNullOrEmpty(fromUnitCode) || string.IsNullOrEmpty(toUnitCode) || string.IsNullOrEmpty(tbxUomConverterQty.Text))
            {
                return;
            }
            // Codes are matched case-insensitively, and the first match wins if a code repeats.
            var fromUom = _list.FirstOrDefault(un => un.Header.GetValue<string>("UomCode").Equals(fromUnitCode, StringComparison.InvariantCultureIgnoreCase));
            var toUom = _list.FirstOrDefault(un => un.Header.GetValue<string>("UomCode").Equals(toUnitCode, StringComparison.InvariantCultureIgnoreCase));
            double qty = NumberParser.ParseToDouble(tbxUomConverterQty.Text);
            // Each unit's BaseQty/AltQty ratio converts its quantity to the base unit: multiply by
            // the From ratio, then divide by the To ratio. Example: From 12/1 and To 6/1 with
            // quantity 2 give 12 * 2 / 6 = 4.
            double result = (fromUom.Header.GetValue<double>("BaseQty") / fromUom.Header.GetValue<double>("AltQty")) * qty / (toUom.Header.GetValue<double>("BaseQty") / toUom.Header.GetValue<double>("AltQty"));
            lblUomConverterResult.Text = result.ToString();
            // Storing the answer in `_result` makes Result, and so the Copy close, return the
            // converted quantity.
            _result = result;
        }

        public string ItemCode { get; set; }
        public string UomType { get; set; }
        public string ItemUomCode { get; set; }

        /// <summary>
        /// What the caller does with Result: the form's one closing button is Copy, so the result
        /// replaces the field's value.
        /// </summary>
        public CalculatorAfterCloseOperation AfterCloseOperation
        {
            get { return CalculatorAfterCloseOperation.Copy; }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
        }

        private void tbpUnitCalculator_Click(object sender, EventArgs e)
        {
        }
    }
}
