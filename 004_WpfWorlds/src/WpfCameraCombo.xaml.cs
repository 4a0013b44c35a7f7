using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WpfWorlds
{
    public partial class WpfCameraCombo : UserControl
    {
        public CameraKeyed camera;

        public WpfCameraCombo()
        {
            InitializeComponent();
            comboBox1.SelectionChanged += comboBox1_SelectionChanged;
            comboBox1.Items.Add("Orbit");
            comboBox1.Items.Add("Free");
            comboBox1.Items.Add("Rotate Model");
            
            // set text box to current value:
            comboBox1.IsEnabled = false; 
            // The combo is disabled while the initial selection is set, so the SelectionChanged
            // handler skips resetting a camera that is still null here.
            comboBox1.SelectedIndex = 2;
            comboBox1.IsEnabled = true;

            // This just doesn't work.  I wanted to have it so that when I scrolled to change mouse modes, the camera
            // does not move... but it changes it anyway.  This doesn't really make sense to me, since the event is on
            // SelectionChanged .. there should be no camera change, so I think the event is being fired after the camera
            // had already changed... no idea.  So just making it so when the focus to this control is lost (by the user moving
            // focus back to the image, removing focus from this combobox.. ideally right after the scrolling is done)
            comboBox1.MouseLeave += comboBox1_MouseLeave;
        }

        /// <summary>
        /// Moving focus to the hidden button takes it off the combo, so later mouse wheel scrolls
        /// stop cycling the camera mode.
        /// </summary>
        private void comboBox1_MouseLeave(object sender, MouseEventArgs e)
        {
            catchFocus.Focus();
        }

        /// <summary>
        /// Every user change resets the camera before switching mode; the camera field must be
        /// assigned before the first change, or this throws.
        /// </summary>
        private void comboBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBox1.IsEnabled)
            {
                // An unrecognised item still resets the camera but leaves the mode as it was.
                camera.ResetCamera();
                if ((string) comboBox1.SelectedItem == "Orbit")
                {
                    camera.currentCameraMode = CameraKeyed.CameraMode.orbit;
                }
                else
                {
                    if ((string)comboBox1.SelectedItem == "Free")
                    {
                        camera.currentCameraMode = CameraKeyed.CameraMode.free;
                    }
                    else
                    {
                        if ((string)comboBox1.SelectedItem == "Rotate Model")
                        {
                            camera.currentCameraMode = CameraKeyed.CameraMode.rotateModel;
                        }
                    }
                }
            }
        }
    }
}
