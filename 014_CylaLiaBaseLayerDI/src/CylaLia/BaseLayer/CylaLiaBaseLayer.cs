/*
 * Keeps one static LoaderInfo shared by every instance and caller; Loader reads or replaces it.
 */
using CylaLia.BaseLayer.Connection;


namespace CylaLia.BaseLayer {
	public class CylaLiaBaseLayer {

		static LoaderInfo loader_;

		public static LoaderInfo Loader {
			get { return loader_; }
			set { loader_ = value; }
		}
		public CylaLiaBaseLayer() {

		}
	}
}
