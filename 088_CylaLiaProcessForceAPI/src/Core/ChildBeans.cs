/*
 * Represents one child row of a UDO bean, whose field values live in a FieldDictionary. Assigning
 * that dictionary hooks its change events, so they are re-raised through this bean's own
 * ValueChanging and ValueChanged events with the bean as sender. The indexer and U_LineNum consult
 * the parent bean's NewMechanism flag: under it, values go through the dictionary, otherwise the
 * indexer throws and U_LineNum uses a private field.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Core
{
    internal partial class ChildBeans : IUDOChildBean, IAdvancedUDOChildBean, PostSharp.Patterns.Formatters.IFormattable
    {
        internal int CurrentValue;
        public bool MasterChild = false;
        internal Structures.RowManager RowManager;
        internal int originalMtxLine = -1;
        /// <summary>
        /// Indica czy nastąpiła zmiana w bibliotece i trzeba załadować ponowne dane
        /// </summary>
        public bool NeedUpdate = true;

        /// <summary>
        /// Backing delegates for the custom event accessors below; the dictionary handlers invoke
        /// them, so subscribers only ever see this bean as sender.
        /// </summary>
        private PropertyChangedEventHandler valueChangedHandler;
        private PropertyChangingEventHandler valueChangingHandler;

        protected event PropertyChangedEventHandler ValueChanged
        {
            add { valueChangedHandler += value; }
            remove { valueChangedHandler -= value; }
        }

        protected event PropertyChangingEventHandler ValueChanging
        {
            add { valueChangingHandler += value; }
            remove { valueChangingHandler -= value; }
        }

        private FieldDictionary _FieldDictionary;
        internal Structures.FieldDictionary FieldDictionary
        {
            get { return _FieldDictionary; }
            set
            {
                // When one dictionary replaces another, the forwarding handlers are removed from
                // the old one so its changes stop reaching this bean's subscribers.
                if (value != null && _FieldDictionary != null)
                {
                    _FieldDictionary.ValueChanged -= this._FieldDictionary_ValueChanged;
                    _FieldDictionary.ValueChanging -= this._FieldDictionary_ValueChanging;
                }
                _FieldDictionary = value;
                // Hooking the new dictionary is what makes field edits raise this bean's events.
                if (_FieldDictionary != null)
                {
                    _FieldDictionary.ValueChanged += new PropertyChangedEventHandler(this._FieldDictionary_ValueChanged);
                    _FieldDictionary.ValueChanging += new PropertyChangingEventHandler(this._FieldDictionary_ValueChanging);
                }
            }
        }

        ChildBeans masterBean;
        /// <summary>
        /// Wskazuje na wiersz Master. Np. dla waków zwraca wiersz Embedded Operation
        /// </summary>
        public ChildBeans MasterBean => this.MasterChild ? this : this.masterBean;
        BeforeRowDeleted beforeDeleteRowHandlers;
        RowDeleted rowDeleted;
        /// <summary>
        /// Depends on FieldDictionary having been assigned; with none, the call fails with a
        /// NullReferenceException.
        /// </summary>
        public virtual void Clean()
        {
            FieldDictionary.Clean();
        }

        private IUDOBean _baseUdo;

        public bool RowAddedToCollection;
        public int CurrentPos;

        RowAddedDelegate rowAddedHandler;

        public IUDFItems _UDFItems;

		#region IAdvancedUDOChildBean Members


		/// <summary>
		/// Only known field names are read or written; an unknown name throws KeyNotFoundException
		/// instead of adding an entry.
		/// </summary>
		public dynamic this[string propName]
		{
			get
			{
				if (!(BaseUdo as UDOBean).NewMechanism)
					throw new NotImplementedException();
				if (FieldDictionary.ContainsKey(propName))
					return FieldDictionary[propName].Value;
				else
					throw new KeyNotFoundException();
			}
			set
			{
				if (!(BaseUdo as UDOBean).NewMechanism)
					throw new NotImplementedException();
				if (FieldDictionary.ContainsKey(propName))
					FieldDictionary[propName].Value = value;
				else
					throw new KeyNotFoundException();
			}
		}
		public string Token
		{
			get
			{
                // The token comes from the parent bean, so a child built without one cannot supply
                // it.
                if (BaseUdo == null)
                    throw new Exception("PLease Change Child Constructior");
				return (BaseUdo as UDOBean).Token;
			}
		}
		#endregion


		/// <summary>
		/// The cancel flag defaults to false, so the change proceeds when nobody subscribes; a
		/// subscriber may set it to veto the change.
		/// </summary>
		private void _FieldDictionary_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
		{
			canel = false;
			if (valueChangingHandler != null)
				valueChangingHandler(this, eventArgs, out canel);
		}

		private void _FieldDictionary_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
		{
			if (valueChangedHandler != null)
				valueChangedHandler(this, eventArgs);
		}
        private int? masterChildLineNum;


        /// <summary>
        /// Wiersz numer 1,2,3,4,.... dla zwykłych tabelek, dla matryc tworzy numer <pozycja poziom>, na przykład 1 jest dla 1, 10 jest dla 1 1, 15 jest 1 5,.. mamy też znacznik 0 - pierwszy lub jedyny wiersz
        /// </summary>
        [System.ComponentModel.DefaultValue(1)]
        public int U_LineNum
        {
            get
            {
                // Without a parent bean, or under the older mechanism, the line number lives in a
                // private field; otherwise it is read from the "U_LineNum" dictionary entry and
                // cast to int.
                if (this.BaseUdo == null || !(this.BaseUdo as UDOBean).NewMechanism)
                    return this._u_lineNum;

                return (int)this.FieldDictionary["U_LineNum"].Value;
            }
            set
            {
                // Uses the same test as the getter, so a value is always read back from where it
                // was written.
                if (this.BaseUdo == null || !(this.BaseUdo as UDOBean).NewMechanism)
                {
                    this._u_lineNum = value;
                }
                else
                    this.FieldDictionary["U_LineNum"].Value = value;
            }
        }
    }
}
