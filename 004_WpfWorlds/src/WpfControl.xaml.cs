using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Media.Effects;

// see http://www.codeproject.com/Articles/23116/Introduction-to-3D-Graphics-with-XAML-and-WPF for an overview on 3d in wpf

  // some stuff originally from http://blogs.msdn.com/b/cdndevs/archive/2014/12/01/video-game-graphics-programming-in-wpf-part-3-of-3.aspx for how to use keyboard input and a render pass to update
namespace WpfWorlds
{
    public partial class WpfControl : UserControl
    {
        // allow other code to subscribe to event that models get rendered
        public event Action Rendering;



        public CameraKeyed cameraKeyed = new CameraKeyed();
        public ModelVisual3D world = new ModelVisual3D();
        public bool mouseIsInControl = false;

        ElapsedTime elapsedTime = new ElapsedTime();

        public Viewport3D viewport3D1 = new Viewport3D();
        public bool skipRendering = false;

        public WpfControl()
        {
            InitializeComponent();

            // add rendering event
            if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                // Hooked only outside the designer, so the designer never runs camera updates; the
                // handler is never unhooked, so it keeps firing each frame while the app runs.
                System.Windows.Media.CompositionTarget.Rendering += CompositionTarget_Rendering;
            }

            PrepViewport();
        }


        /// <summary>
        /// rendering event to update camera based on inputs (called internally)
        /// </summary>
        private void CompositionTarget_Rendering(object sender, EventArgs e)
        {
            // Skips subscribers, the camera update and the model transform for this frame.
            if (skipRendering) return;

            // Subscribers run before the camera update, so changes they make this frame are seen
            // by it.
            Rendering?.Invoke();

            var timeElapsed = elapsedTime.Elapsed;

            // update camera location
            cameraKeyed.Update(timeElapsed);

            
            // The camera's model rotation is applied to whatever visual world points at now, so
            // replacing world moves the rotation to the new one.
            world.Transform = cameraKeyed.modelRotation;
        }

        /// <summary>
        /// renders a passed in model, and applies rotation to it
        /// </summary>
        public void ResetModel(Model3D inModel )
        {
            // Unlike PrepViewport this keeps the current viewport and camera and only rebuilds its
            // children with fresh lights.
            world = new ModelVisual3D() {Content = inModel};

            viewport3D1.Children.Clear();
            viewport3D1.Children.Add(Default3dEntities.CreateDefaultDirectionalLightModel());
            viewport3D1.Children.Add(Default3dEntities.CreateDefaultAmbientLightModel());
            viewport3D1.Children.Add(world);

        }

        public void ResetViewport(Model3D inModel)
        {
            // PrepViewport creates a new empty world, so content is set after it, not before.
            PrepViewport();
            world.Content = inModel;
            viewport3D1.Children.Add(world); 
        }

        public void ResetViewport(Visual3D inVisual)
        {
            PrepViewport();
            world.Children.Add(inVisual);
            viewport3D1.Children.Add(world);
        }

        /// <summary>
        /// a wpf wrapper to expose the viewport3d (which can first be added though - in full, if this doesn't work use a wpf panel)
        /// </summary>
        public void PrepViewport()
        {
            // A new viewport each time replaces the old one in the container, dropping its
            // children.
            viewport3D1 = new Viewport3D();
            viewPortContainer.Child = viewport3D1;

            // default lighting
            viewport3D1.Children.Add(Default3dEntities.CreateDefaultDirectionalLightModel());
            viewport3D1.Children.Add(Default3dEntities.CreateDefaultAmbientLightModel());

            // set viewport camera to use camera (which has a default fo 45 and look direction)
            viewport3D1.Camera = cameraKeyed.camera;

            // default model to empty
            world = new ModelVisual3D();
        }
    }
}
