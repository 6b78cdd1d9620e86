/*
 * Two plain data types. MessageID_ is a data-contract key whose equality and hash both use port,
 * message and protocol, so equal keys land in the same dictionary or set bucket. MessageInfo_ only
 * holds a host, a port, Pulk, a remark and two flags.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CylaLia.License.Data.Models.Plugin
{
    [DataContract]
    public class MessageID_
    {
        [DataMember]
        public int port;

        [DataMember]
        public string message, protocol;

        /// <summary>
        /// A null or a different type makes the as-cast yield null, so the method returns false.
        /// Strings compare by value with ==, and two null messages or protocols count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            MessageID_ other = obj as MessageID_;

            return other != null &&
                    this.port == other.port &&
                    this.message == other.message &&
                    this.protocol == other.protocol;
        }

        /// <summary>
        /// Folds the three fields in the same order that Equals compares them.
        /// EqualityComparer&lt;string&gt;.Default gives a null string a fixed hash instead of
        /// throwing, which keeps this consistent with Equals treating two nulls as equal.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = -1518389697;
            hashCode = hashCode * -1521134295 + port.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(message);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(protocol);
            return hashCode;
        }
    }

    public class MessageInfo_
    {
        public String Host { get; set; }

        public Int32 Port { get; set; }

        public String Pulk { get; set; }

        public String Remark { get; set; }

        public Boolean Active { get; set; }

        public Boolean Locked { get; set; }
    }
}
