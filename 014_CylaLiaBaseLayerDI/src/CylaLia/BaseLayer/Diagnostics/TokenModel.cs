/*
 * Holds a token string and five independent boolean flags, each exposed through a property that
 * only stores or returns its backing field, with no validation or change notification.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.Diagnostics
{
    public class TokenModel
    {
        /// <summary>
        /// Null until Token is set; the setter accepts null or empty values unchanged.
        /// </summary>
        private string token;

        /// <summary>
        /// All flags default to false, and this class never keeps them consistent with each other
        /// or with the token.
        /// </summary>
        private bool active;

        private bool hasCompany;

        private bool hasConnection;

        private bool dataLayerIitialized;

        private bool dataLayerConnected;

        public string Token {
			get {
				return this.token;
			}
			set {
				this.token = value;
			}
		}

        public bool Active {
			get {
				return this.active;
			}
			set {
				this.active = value;
			}
		}

        public bool HasCompany {
			get {
				return this.hasCompany;
			}
			set {
				this.hasCompany = value;
			}
		}

        public bool HasConnection {
			get {
				return this.hasConnection;
			}
			set {
				this.hasConnection = value;
			}
		}

        public bool DataLayerIitialized {
			get {
				return this.dataLayerIitialized;
			}
			set {
				this.dataLayerIitialized = value;
			}
		}

        public bool DataLayerConnected {
			get {
				return this.dataLayerConnected;
			}
			set {
				this.dataLayerConnected = value;
			}
		}
    }
}
