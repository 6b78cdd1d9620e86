/*
 * Wraps an SAP Business One DI API launchpad tile collection behind the base-layer interface. Each
 * member delegates to the held COM collection. Item and Add wrap the returned raw tile, record a
 * descriptor whose lambda can fetch that raw tile again, and then pass the call name to Execute.
 * DisposeImp releases the COM object and clears the reference, so members must not be used after
 * disposal.
 */
using SAPbobsCOM;
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
	[Wrapper.Wraps(WrapperType = typeof(WebClientLaunchpadTiles))]
	class WebClientLaunchpadTilesSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientLaunchpadTiles
	{
		WebClientLaunchpadTiles webclientlaunchpadtiles;

        public SAPbobsCOM.WebClientLaunchpadTiles OriginalSapObject
        {
            get { return webclientlaunchpadtiles; }
            private set { webclientlaunchpadtiles = value; }
		}
		public WebClientLaunchpadTilesSap(WebClientLaunchpadTiles __webclientlaunchpadtiles)
		{
			webclientlaunchpadtiles = __webclientlaunchpadtiles;
		}
		/// <summary>
		/// Held only in this wrapper and never passed to the COM collection.
		/// </summary>
		string token;
        public string Token
        {
            get
            {
                return token;

			}
			set
			{
				token = value;

			}
		}
		public int Count
		{
			get
			{
				return webclientlaunchpadtiles.Count;

			}
		}
		public CylaLia.BaseLayer.DI.WebClientLaunchpadTile Item(Object vtIndex)
		{
			dynamic tile = Wrapper.Wrapper.GetWrapper<WebClientLaunchpadTile>(this.webclientlaunchpadtiles.Item(vtIndex), this);
            // The lambda captures vtIndex, so the descriptor can re-read the raw tile at the same
            // index later.
            this.disposables.Add(new DisposeDecriptor() { BaseObject = tile, GetOriginSAPValueMethod = () => { return this.webclientlaunchpadtiles.Item(vtIndex); }, NameMethod = "Item" });
            this.Execute(this.OriginalSapObject, "Item");
			return tile;

		}
		public CylaLia.BaseLayer.DI.WebClientLaunchpadTile Add()
		{
			dynamic addedTile = Wrapper.Wrapper.GetWrapper(this.AddOriginalTile(), this);
            // The descriptor's lambda goes through AddOriginalTile, the same helper used for the
            // first add.
            this.disposables.Add(new DisposeDecriptor() { BaseObject = addedTile, GetOriginSAPValueMethod = () => { return this.AddOriginalTile(); }, NameMethod = "Add" });
            this.Execute(this.OriginalSapObject, "Add");
			return addedTile;

		}
		private object AddOriginalTile()
		{
			return this.OriginalSapObject.Add();
		}
		public void ToXMLFile(string bstrFileName)
		{
			webclientlaunchpadtiles.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");
		}
		public string ToXMLString()
		{
			return webclientlaunchpadtiles.ToXMLString();

        }
        public string GetXMLSchema()
        {
            return webclientlaunchpadtiles.GetXMLSchema();

        }
        public void Remove(Object vtIndex)
		{
			webclientlaunchpadtiles.Remove(vtIndex);
            this.Execute(this.OriginalSapObject, "Remove");
		}

        /// <summary>
        /// Releases the COM collection, then nulls the reference so a later GetOriginalSapObject
        /// returns null.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is any other type.
            this.OriginalSapObject = (SAPbobsCOM.WebClientLaunchpadTiles)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so callers walk the tiles with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
