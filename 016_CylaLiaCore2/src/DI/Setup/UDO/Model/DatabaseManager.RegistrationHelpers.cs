/*
 * Helpers for the partial DatabaseManager: choosing which table types get an object registered,
 * turning a nonzero error code into an exception carrying Company's last error message, and
 * detecting entries missing from a list.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Setup.UDO.Model.Representation;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public partial class DatabaseManager
    {
        public DatabaseManager()
        {
        }

        /// <summary>
        /// Only master data and document tables qualify; every other table type returns false.
        /// </summary>
        private bool CallRegisterUDO(BoUTBTableType tableType)
        {
            bool ret;
            switch (tableType)
            {
                case BoUTBTableType.bott_MasterData:
                case BoUTBTableType.bott_Document:
                    ret = true;
                    break;
                default:
                    ret = false;
                    break;
            }
            return ret;
        }

        private void SaveObjectStructure(ref UserObjectsMD UserObject)
        {
            UserObject.GetHashCode();
        }

        private void HandleException(int errorCode)
        {
            if (errorCode != 0)
            {
                // The incoming code is overwritten by the one Company reports; only the message
                // reaches the exception.
                Company.GetLastError(out errorCode, out var errMsg);
                throw new TableCreationException(errMsg);
            }
        }

        private static void DisposeResources() { }

        /// <summary>
        /// The check runs one way: extras in list2 are ignored, and an empty list1 gives false. For
        /// example, [a,b] against [a] gives true.
        /// </summary>
        private bool CheckUpdateNeed(System.Collections.Generic.List<string> list1, System.Collections.Generic.List<string> list2)
        {
            foreach (var item in list1)
            {
                if (!list2.Contains(item))
                    return true;
            }

            return false;
        }

    }
}
