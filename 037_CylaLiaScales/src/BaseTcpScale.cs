/*
 * Base for scales reached over TCP. It keeps a TcpClient together with the server address and
 * port, all assigned from outside, and disposal closes that client.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace CylaLia.Scales
{
    public class BaseTcpScale : BaseScale
    {
        #region Properties

        /// <summary>
        /// Not opened in this class; whoever connects it assigns it here, and Dispose closes it.
        /// </summary>
        public TcpClient Connection { get; set; }
        public string ServerAddress { get; set; }

        public int ServerPort { get; set; }

        #endregion Properties

        #region override methods

        public override void SetConfiguration(Dictionary<string, string> config)
        {
        }

        /// <summary>
        /// Closing and then clearing Connection makes a second Dispose call do nothing; the
        /// disposing flag is not consulted.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (Connection != null)
            {
                Connection.Close();
                Connection = null;
            }
        }

        protected override bool CheckIfDataFinishDownloading(string readData)
        {
            throw new NotImplementedException();
        }

        public override double GetStableWeight()
        {
            throw new NotImplementedException();
        }

        public override void Tare()
        {
            throw new NotImplementedException();
        }

        public override void Zeroing()
        {
            throw new NotImplementedException();
        }

        public override void EnableContinuesReading()
        {
            throw new NotImplementedException();
        }

        public override void DisableContinuesReading()
        {
            throw new NotImplementedException();
        }

        public override void TareValue()
        {
            throw new NotImplementedException();
        }

        #endregion override methods
    }
}
