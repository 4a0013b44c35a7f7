/*
 * A control that reports which curve kinds are selected through four checkboxes for positions,
 * velocities, accelerations and forces, each exposed as a read-only bool property. Checking or
 * unchecking any box raises Changed through FireChanged, and pressing Return in the time box
 * raises Changed as well. The two buttons raise ValueCurve and AngularValueCurve. A listener is
 * expected to react to Changed by reading the four properties again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PathAnimationSpace
{
    /// <summary>
    /// Interaction logic for FullCurveOptions.xaml
    /// </summary>
    public partial class FullCurveOptions : UserControl
    {

        public event Action Changed;
        public event Action ValueCurve;
        public event Action AngularValueCurve;

        public FullCurveOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raises Changed only when a handler is attached, so the checkbox handlers can call it
        /// before anyone has subscribed.
        /// </summary>
        public void FireChanged()
        {
            if (Changed != null)
            {
                Changed();
            }
        }

        private void chkPositions_Checked(object sender, RoutedEventArgs e)
        {
            FireChanged();
        }

        private void chkVelocities_Checked(object sender, RoutedEventArgs e)
        {
            FireChanged();
        }

        private void chkAccelerations_Checked(object sender, RoutedEventArgs e)
        {
            FireChanged();
        }

        private void chkForces_Checked(object sender, RoutedEventArgs e)
        {
            FireChanged();
        }

        private void chkPositions_Unchecked(object sender, RoutedEventArgs e)
        {
            FireChanged();
        }

        private void chkVelocities_Unchecked(object sender, RoutedEventArgs e)
        {
            FireChanged();
        }

        private void chkAccelerations_Unchecked(object sender, RoutedEventArgs e)
        {
            FireChanged();
        }

        private void chkForces_Unchecked(object sender, RoutedEventArgs e)
        {
            FireChanged();
        }

        /// <summary>
        /// Reads the checkbox state at call time rather than caching it, so it always matches what
        /// the user currently sees.
        /// </summary>
        public bool Position
        {
            get
            {
                return chkPositions.IsChecked.Value;
            }
        }

        public bool Velocity
        {
            get
            {
                return chkVelocities.IsChecked.Value;
            }
        }

        public bool Acceleration
        {
            get
            {
                return chkAccelerations.IsChecked.Value;
            }
        }

        public bool Force
        {

            get
            {
                return chkForces.IsChecked.Value;
            }
        }

        private void btnValueCurve_Click(object sender, RoutedEventArgs e)
        {
            ValueCurve();
        }

        private void btnAngularValueCurve_Click(object sender, RoutedEventArgs e)
        {
            AngularValueCurve();
        }

        /// <summary>
        /// Only the Return key triggers a refresh, so typing in the time box does not redraw on
        /// every keystroke.
        /// </summary>
        private void txtTime_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Changed();
            }
        }


    }
}
