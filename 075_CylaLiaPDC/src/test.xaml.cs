/*
 * Code-behind for the test user control, whose constructor only loads its markup-defined content.
 */
#pragma warning disable 1591

namespace CylaLia.PDC {
    
    
    /// <summary>
    /// test
    /// </summary>
    public partial class test : System.Windows.Controls.UserControl {
        
        public test() {
            this.InitializeComponent();
        }
    }
}

#pragma warning restore 1591
