using System.Windows;
using System.Windows.Controls;
namespace CylaLia.PDC.UI.Forms
{
    /// <summary>
    /// Interaction logic for test.xaml
    /// </summary>
    public partial class test : Window
    {


        /// <summary>
        /// A plain WPF window with no logic beyond loading its markup.
        /// </summary>
        public test()
        {
            InitializeComponent();


        }

    }
    }
