/*
 * Keeps, for each matrix UID, the UID of a related button and a pane level. These entries can be
 * looked up later.
 */
#pragma warning disable 1591,1587
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.Core.UI.Tools
{
    [Log(AttributeExclude = false)]
    public class MatrixAdditionalInformation
    {
        public class MatrixInfo
        {
            public int PaneLevel { get; set; }
            public string ButtonUID { get; set; }
            public MatrixInfo(string BtnUID, int paneLevel)
            {
                PaneLevel = paneLevel;
                ButtonUID = BtnUID;
            }
        }
        /// <summary>
        /// Keyed by matrix UID, so adding the same UID twice throws from Dictionary.Add.
        /// </summary>
        Dictionary<string, MatrixInfo> dic = new Dictionary<string, MatrixInfo>();
        public MatrixAdditionalInformation()
        {

        }
        public void AddInformation(string MartixUID, string ButtonUID, int plevel )
        {
            try
            {
                dic.Add(MartixUID, new MatrixInfo(ButtonUID, plevel));
            }
            catch (System.Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Returns null for a matrix UID that was never added.
        /// </summary>
        public MatrixInfo GetInformations(string MatrixUID)
        {
            try
            {
                if (dic.ContainsKey(MatrixUID))
                    return dic[MatrixUID];
                return null;
            }
            catch (System.Exception)
            {
                throw;
            }
        }
    }
}
#pragma warning restore 1591,1587
