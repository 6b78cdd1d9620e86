/*
 * Holds an ingredient category's code and name; each setter raises its change event only when the
 * value differs and RaiseEvents is on.
 */
using System;

using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;


namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    [CylaLia.Core.DI.Attributes.RequireLicence(RequiredLicenceType.PF)]
    internal partial class IngredientCategory : UDOBean, IIngredientCategory
    {
        private int _docEntry;
        private int _logInst;
        private int _userSign;
		public event EventHandler CodeChanged;
		public string Code
		{
			get
			{
				return _code;
			}
			set
			{
				// Assigning an equal value, including null over null, changes nothing and raises
				// no CodeChanged.
				if (_code != value)
				{
					_code = value;

					if (CodeChanged != null && RaiseEvents)
						CodeChanged(this, EventArgs.Empty);
				}
			}
		}
		public event EventHandler NameChanged;
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				if (_name != value)
				{
					// The value is stored before NameChanged fires, so handlers read the new name.
					_name = value;

					if (NameChanged != null && RaiseEvents)
						NameChanged(this, EventArgs.Empty);
				}
			}
		}
    }
}
