/*
 * Stores an ingredient template's code and name, raising CodeChanged or NameChanged only when a
 * new value differs from the stored one and RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using PF = CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Exceptions;
using UDO = CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using System.Linq.Expressions;
using CylaLia.LabelPrinting.WebApiData;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
	[RequireLicence(RequiredLicenceType.PP)]
	internal partial class IngredientTemplate : CylaLia.ProcessForce.API.Core.UDOBean, IIngredientTemplate 
	{
		private int _docEntry;
		private int _logInst;
		private int _userSign;
		public event System.EventHandler CodeChanged;
		public  string Code {
			get {
				return _code;
			}
			set {
				// String != compares contents, so assigning an equal string, or null over null,
				// changes nothing and fires no event.
				if (_code != value) {
					_code = value;
					// The null check skips raising when no handler is attached.
					if (CodeChanged != null && RaiseEvents)
						CodeChanged(this, EventArgs.Empty);
				}

			}
		}
		public event System.EventHandler NameChanged;
		public  string Name {
			get {
				return _name;
			}
			set {
				// Name follows the same rule as Code.
				if (_name != value) {
					_name = value;
					if (NameChanged != null && RaiseEvents)
						NameChanged(this, EventArgs.Empty);
				}

			}
		}
	}
}
