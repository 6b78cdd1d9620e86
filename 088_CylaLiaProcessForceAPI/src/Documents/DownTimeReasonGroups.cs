/*
 * Maps a master-data user-defined object onto its record. Name and Code read and write through
 * entries in the inherited FieldDictionary, and the constructor sets the object code, table name,
 * document type and new-mechanism flag that identify this object.
 */
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents
{
    internal class DownTimeReasonGroups : UDOBean, IDownTimeReasonGroups
    {
        public string Name
        {
            get => this.FieldDictionary["Name"].Value;
            set => this.FieldDictionary["Name"].Value = value;
        }

        public string Code
        {
            get => this.FieldDictionary["Code"].Value;
            set => this.FieldDictionary["Code"].Value = value;
        }

        public DownTimeReasonGroups()
        {
            this.DocumentType = CylaLia.ProcessForce.API.Core.UDOTypes.MasterData;
            this.NewMechanism = true;
            // Both child dictionaries start empty, so no child entries exist until code adds them.
            this.ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();
            this.Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>();
            this.UDOCode = "CT_PF_DTReaonGroup";
            this.TableName = "CT_PF_ODTRG";
        }
    }
}
