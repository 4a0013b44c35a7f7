using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace WpfChartControl
{
    /// <summary>
    /// The chart's view: the centre and width of each axis. Text that is no number reads as 0.
    /// </summary>
    public partial class ChartParametersControl : UserControl
    {
        /// <summary>
        /// Raised when Return is pressed in a box.
        /// </summary>
        public event Action Changed;

        public ChartParametersControl()
        {
            InitializeComponent();
        }

        static double Read(TextBox box)
        {
            double value;
            return double.TryParse(box.Text, out value) ? value : 0;
        }

        public double CenterX
        {
            get { return Read(txtCenterX); }
            set { txtCenterX.Text = value.ToString(); }
        }

        public double WidthX
        {
            get { return Read(txtWidthX); }
            set { txtWidthX.Text = value.ToString(); }
        }

        public double CenterY
        {
            get { return Read(txtCenterY); }
            set { txtCenterY.Text = value.ToString(); }
        }

        public double WidthY
        {
            get { return Read(txtWidthY); }
            set { txtWidthY.Text = value.ToString(); }
        }

        private void txt_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && Changed != null)
            {
                Changed();
            }
        }
    }
}
