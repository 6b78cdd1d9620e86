/*
 * Lets a Resco touch panel be hosted as an OpenNETCF smart part. The ISmartPart members are
 * implemented explicitly and each one forwards to the control's own Visible, Name, Enabled,
 * Parent, Show, Hide, Focus or BringToFront.
 */
using Resco.Controls.CommonControls;

using OpenNETCF.IoC.UI;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace CylaLia.Controls
{
    public class CTTouchPanel : TouchPanel, ISmartPart
    {
        #region Public Methods
        /// <summary>
        /// Empty, so activating or deactivating the panel changes nothing on it.
        /// </summary>
        public void OnActivated()
        {
            
        }

        public void OnDeactivated()
        {
            
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Only stored here; nothing in this class reads it back.
        /// </summary>
        public IWorkspace Workspace
        {
            get;
            set;
        }
        #endregion

        #region ISmartPart Members
        bool ISmartPart.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                Visible = value;
            }
        }

        void ISmartPart.BringToFront()
        {
            this.BringToFront();
        }

        bool ISmartPart.Focus()
        {
            return this.Focus();
        }

        string ISmartPart.Name
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }

        bool ISmartPart.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }

        void ISmartPart.Show()
        {
            this.Show();
        }

        void ISmartPart.Hide()
        {
            this.Hide();
        }

        /// <summary>
        /// Read-only through the interface, so a smart-part host cannot re-parent the panel this
        /// way.
        /// </summary>
        Control ISmartPart.Parent
        {
            get
            {
                return this.Parent;
            }
        }
        #endregion    
    }
}
