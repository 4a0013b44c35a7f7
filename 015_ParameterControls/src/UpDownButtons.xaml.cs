using System;
using System.Windows;
using System.Windows.Controls;

namespace ParameterControls
{
    /// <summary>
    /// Up and Down nudge a value that the owner hands out through GetValue and takes back through
    /// SetValue, one step (the box beside them) at a time.
    /// </summary>
    public partial class UpDownButtons : UserControl
    {
        public new event Action<double> SetValue;
        public new event Func<double> GetValue;

        public UpDownButtons()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A step that is no number changes nothing.
        /// </summary>
        void Nudge(double direction)
        {
            double step;
            if (double.TryParse(txtStep.Text, out step))
            {
                SetValue(GetValue() + direction * step);
            }
        }

        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            Nudge(1);
        }

        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            Nudge(-1);
        }
    }
}
