/*
 * Pulls the field name out of a binding text such as "{Binding BindField=Name}", or returns an
 * empty string.
 */
using System;

namespace NewWebAPIClients.Presenters
{
    class FocusManager
    {
        private string bind_;

        public FocusManager(string bind)
        {
            bind_ = bind;
        }

        public string GetByBindField()
        {
            if (string.IsNullOrEmpty(bind_))
                return string.Empty;
            var s = bind_.TrimStart(new char[] { '{' }).TrimEnd(new char[] { '}' });
            var bindsplit = s.Split(new char[] { '=' });
            // "{Binding BindField = Amount}" yields "Amount"; text with a second '=' splits into
            // three parts and gives an empty string.
            if (bindsplit.Length == 2 && bindsplit[0].Trim().Equals("Binding BindField", StringComparison.InvariantCultureIgnoreCase))
                return bindsplit[1].Trim(); 
            return string.Empty;
        }
    }
}
