/*
 * Wraps a SAP Business One COM BOEInstructions collection behind the BOEInstructions interface and
 * forwards its members to the held COM object. Item and Add wrap each returned element with this
 * bridge as parent and record a descriptor in the inherited disposables list, then report the
 * method name through Execute. ToXMLString and GetXMLSchema return the COM result without calling
 * Execute.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using System.Collections;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.BOEInstructions))]
    internal class BOEInstructionsSap : BaseCOMBridge, BOEInstructions
    {
		private SAPbobsCOM.BOEInstructions boeinstructions;

		public BOEInstructionsSap(SAPbobsCOM.BOEInstructions __boeinstructions)
		{
			this.boeinstructions = __boeinstructions;
		}

		public SAPbobsCOM.BOEInstructions OriginalSapObject
		{
			get
			{
				return this.boeinstructions;
			}
			private set
			{
				this.boeinstructions = value;
			}
		}

		private string token;

		public string Token
		{
			get
			{
				return this.token;
			}
			set
			{
				this.token = value;
			}
		}

		public int Count
		{
			get
			{
				return this.boeinstructions.Count;
			}
		}

		public IEnumerator GetEnumerator()
		{
			// Enumeration is not offered, so callers walk the collection through Count and Item.
			throw new NotSupportedException();
		}

		public BOEInstruction Item(object vtIndex)
		{
			var wrp = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOEInstruction>(this.boeinstructions.Item(vtIndex), this);

			// The stored delegate repeats the Item call with the same captured index, which gives
			// a way to fetch the raw element again.
			disposables.Add(new DisposeDecriptor()
			{
				BaseObject = wrp,
				GetOriginSAPValueMethod = () => { return this.boeinstructions.Item(vtIndex); },
				NameMethod = "Item"
			});
			Execute(this.OriginalSapObject, "Item");
			return wrp;
		}

		public BOEInstruction Add()
		{
			var wrp = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOEInstruction>(this.boeinstructions.Add(), this);

			// Unlike Item's delegate, this one re-runs Add, so each invocation calls Add on the
			// COM collection again.
			disposables.Add(new DisposeDecriptor()
			{
				BaseObject = wrp,
				GetOriginSAPValueMethod = () => { return this.boeinstructions.Add(); },
				NameMethod = "Add"
			});
			Execute(this.OriginalSapObject, "Add");
			return wrp;
		}

		public void ToXMLFile(string bstrFileName)
		{
			this.boeinstructions.ToXMLFile(bstrFileName);
			Execute(this.OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			return this.boeinstructions.ToXMLString();
		}

		public string GetXMLSchema()
		{
			return this.boeinstructions.GetXMLSchema();
		}

        public override void DisposeImp()
        {
            // The COM reference is released first and then cleared through the private setter.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }

		public override object GetOriginalSapObject()
		{
			return boeinstructions;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The cast throws InvalidCastException when newObject is not a BOEInstructions COM
			// object.
			this.boeinstructions = (SAPbobsCOM.BOEInstructions)newObject;
		}
    }
}
