/*
 * Keeps a reference to the TextBlock it was created for and holds no other state or logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.PDC.UI.Controls.Bahaviours
{
    public class CommandWatermarkBehaviour
    {
        public CommandWatermarkBehaviour(TextBlock typedSource)
        {
            this.typedSource = typedSource;

        }
        private TextBlock typedSource;



    }
}
