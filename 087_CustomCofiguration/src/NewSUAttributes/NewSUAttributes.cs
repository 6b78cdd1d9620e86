/*
 * Keeps a fixed list of four attribute names and lets the user pick a subset in a modal
 * NewSUAttForm, storing the choice as one semicolon-separated string. The constructor joins the
 * list once into res, giving "Whs Code;Bin Code;Net Weight;Gross Weight;" with a trailing
 * separator. SelectNewSUAttributes shows the form and returns its result on OK. Otherwise it
 * returns that full string if nothing was selected before, or the old value unchanged.
 */
using CustomCofiguration.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CustomCofiguration.NewSUAttributes
{
    public class NewSUAttributes
    {
        private string res;
        private readonly List<string> newSUAttributes = new List<string>() {
            "Whs Code",
            "Bin Code",
            "Net Weight",
            "Gross Weight"
        };
        public NewSUAttributes()
        {
            StringBuilder sb = new StringBuilder();
            foreach (string val in newSUAttributes)
            {
                sb.Append(val);
                sb.Append(";");
            }
            if (sb.Length == 0) sb.Append("none");
            res = sb.ToString();
        }
        public string SelectNewSUAttributes(string oldValue)
        {
            string[] selectedTransactions = oldValue.Split(new char[] { ';' },
                                                     StringSplitOptions.RemoveEmptyEntries);
            bool isEmptyValue = string.IsNullOrEmpty(oldValue);

            // The result keeps the list's order and drops unknown names, so "Bin Code;X;Whs Code"
            // gives Whs Code, Bin Code.
            List<string> selectedAttributes = newSUAttributes.Where(value => selectedTransactions.Contains(value)).ToList();

            NewSUAttForm form = new NewSUAttForm(newSUAttributes, selectedAttributes, isEmptyValue);
            if (form.ShowDialog() == DialogResult.OK)
                return form.Result();
            else if (selectedTransactions.Length == 0)
                return res.ToString();

            return oldValue;
        }
        public List<string> GetNewSUAttributes()
        {
            return new List<string>(newSUAttributes);
        }
        public string GetNewSUAttributesString()
        {
            return res;
        }
    }
}
