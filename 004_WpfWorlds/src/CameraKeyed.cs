/*
 * Keeps one WPF PerspectiveCamera and, on each Update call, polls the keyboard to move it in one
 * of three modes chosen by currentCameraMode. Orbit mode swings the camera around the origin at an
 * adjustable distance. Free mode turns and walks it over the scene. rotateModel leaves the camera
 * on the Z axis and builds modelRotation instead. Angles and distances live in fields between
 * calls, and every key step is a rate times elapsed, so Update takes the time since its previous
 * call. ResetCamera puts all of them, and the camera, back to starting values.
 */
using System.Windows.Input;

using System.Windows.Media.Media3D;

namespace WpfWorlds
{
    /// <summary>
    /// Camera whose movement is keyed by the keyboard.
    /// </summary>
    public class CameraKeyed
    {
        /// <summary>
        /// The same camera object is kept for the life of this instance; ResetCamera and Update
        /// only change its properties, so a caller holding a reference to it sees every move.
        /// </summary>
        public PerspectiveCamera camera = Default3dEntities.CreateDefaultCamera();
        public CameraMode currentCameraMode = CameraMode.rotateModel;

        /// <summary>
        /// Orbit angles are in degrees, because they feed AxisAngleRotation3D.
        /// </summary>
        double orbitalYaw;
        double orbitalPitch;
        private double orbitalDistance = 5;
        private double rotationDistance = 5;
        private double freeDistance = 5;
        public double orbitalDistanceIncrement = 5;
        public double rotationDistanceIncrement = 5;
        
        double freeYaw;

        double rotationYaw;
        double rotationPitch;

        Point3D freePosition;

        double speed = 1.0;
        /// <summary>
        /// Degrees per unit of elapsed time; with elapsed 0.016 a held key turns 0.32 degrees per
        /// call.
        /// </summary>
        public double attitudeIncrement = 20.0;

        /// <summary>
        /// Built from rotationYaw and rotationPitch in rotateModel mode; the camera itself never
        /// rotates in that mode.
        /// </summary>
        public System.Windows.Media.Media3D.Transform3D modelRotation = new RotateTransform3D();
        Vector3D modelForward;

        /// <summary>
        /// Sets the initial position and forward vector for the camera
        /// </summary>
        public CameraKeyed()
        {
            // Overwrites the default camera's position of (0, 0, 20) with (0, 0, 5).
            ResetCamera();
        }

        /// <summary>
        /// Sets the LookDirection, Position, and UpDirection for the CameraKeyed back to its defaults.
        /// </summary>
        public void ResetCamera()
        {
            orbitalYaw = 0.0;
            orbitalPitch = 0.0;

            rotationYaw = 0.0;
            rotationPitch = 0.0;

            freeYaw = 0.0;
            // freeDistance is still 5 here, whether from its initializer or from an earlier reset.
            freePosition = new Point3D(0, 0, freeDistance);

            // With the identity transform, modelForward comes out as (0, 0, -1).
            modelRotation = Transform3D.Identity;
            Vector3D forward = new Vector3D(0, 0, -1);
            modelForward = modelRotation.Transform(forward);

            orbitalDistance = 5;
            rotationDistance = 5;
            freeDistance = 5;
            orbitalDistanceIncrement = 5;
            rotationDistanceIncrement = 5;

            camera.Position = new Point3D(0, 0, rotationDistance);
            camera.LookDirection=new Vector3D(0, 0, -1);
            camera.UpDirection = new Vector3D(0, 1, 0);
        }

        public Vector3D Forward
        {
            get
            {
                if (currentCameraMode == CameraMode.orbit)
                    return camera.LookDirection;
                if (currentCameraMode == CameraMode.rotateModel)
                    return modelForward;
                // Free mode has no forward vector of its own here, so this fixed vector is
                // returned.
                return new Vector3D(-1, -1, -1);
            }
        }

        /// <summary>
        /// Updates the CameraKeyed rotation and position according to the keyboard movement. 
        /// </summary>
        /// <param name="elapsed">Time since last Update call</param>
        public void Update(double elapsed)
        {
            // The three mode blocks are separate ifs, but only one matches the current mode, so
            // each call moves the camera in exactly one mode.
            if (currentCameraMode == CameraMode.orbit)
            {
                if (Keyboard.IsKeyDown(Key.D))
                {
                    // When two opposite keys are held together, their steps cancel.
                    orbitalYaw += attitudeIncrement * elapsed;
                }

                if (Keyboard.IsKeyDown(Key.A))
                {
                    orbitalYaw -= attitudeIncrement * elapsed;
                }

                if (Keyboard.IsKeyDown(Key.W))
                {
                    orbitalPitch -= attitudeIncrement * elapsed;
                }

                if (Keyboard.IsKeyDown(Key.S))
                {
                    orbitalPitch += attitudeIncrement * elapsed;
                }

                if (Keyboard.IsKeyDown(Key.K))
                {
                    orbitalDistance += orbitalDistanceIncrement * elapsed;
                }

                if (Keyboard.IsKeyDown(Key.I))
                {
                    orbitalDistance -= orbitalDistanceIncrement * elapsed;
                    // Keeps the camera from reaching or passing the origin, where LookDirection
                    // would shrink to zero.
                    if (orbitalDistance < 0.1)
                    {
                        orbitalDistance = 0.1f;
                    }
                }

                // Pitch is not limited, so the camera can pass over the top of the orbit.
                RotateTransform3D pitch = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(1, 0, 0), orbitalPitch));
                RotateTransform3D yaw = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 1, 0), orbitalYaw));
                // The look vector is as long as the orbit distance and starts out along -Z before
                // being pitched about X and then yawed about Y.
                Vector3D forward = new Vector3D(0, 0, -orbitalDistance);
                forward = pitch.Transform(forward);
                forward = yaw.Transform(forward);

                camera.LookDirection=forward;

                // The position is the look vector negated, so the camera always faces the origin.
                // Example: yaw 90, pitch 0, distance 5 turns (0, 0, -5) into (-5, 0, 0), and the
                // camera sits at (5, 0, 0).
                camera.Position = new Point3D(-forward.X, -forward.Y, -forward.Z);
            }
            if (currentCameraMode == CameraMode.free)
            {
                // Here A raises yaw, which turns the heading from -Z toward -X.
                if (Keyboard.IsKeyDown(Key.A))
                {
                    freeYaw += attitudeIncrement * elapsed;
                }

                if (Keyboard.IsKeyDown(Key.D))
                {
                    freeYaw -= attitudeIncrement * elapsed;
                }

                // Only yaw is applied, so the forward vector stays horizontal and of unit length.
                RotateTransform3D yaw = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 1, 0), freeYaw));
                Vector3D forward = new Vector3D(0, 0, -1);
                forward = yaw.Transform(forward);

                camera.LookDirection=forward;

                if (Keyboard.IsKeyDown(Key.I))
                {
                    freePosition.Y += speed * elapsed;
                }

                if (Keyboard.IsKeyDown(Key.K))
                {
                    freePosition.Y -= speed * elapsed;
                }

                Vector3D move = forward;

                if (Keyboard.IsKeyDown(Key.W))
                {
                    // Walking moves speed times elapsed along the heading; at speed 1 and elapsed
                    // 0.5 that is half a unit.
                    move = move * speed * elapsed;
                    freePosition = freePosition + move;
                }

                if (Keyboard.IsKeyDown(Key.S))
                {
                    move = forward * -speed * elapsed;
                    freePosition = freePosition + move;
                }

                camera.Position = freePosition;
            }

            // Only Position is set in this mode; LookDirection keeps whatever value was last
            // assigned.
            if (currentCameraMode == CameraMode.rotateModel)
            {
                if (Keyboard.IsKeyDown(Key.D))
                {
                    rotationYaw += attitudeIncrement * elapsed;
                }

                if (Keyboard.IsKeyDown(Key.A))
                {
                    rotationYaw -= attitudeIncrement * elapsed;
                }

                if (Keyboard.IsKeyDown(Key.W))
                {
                    rotationPitch -= attitudeIncrement * elapsed;
                }

                if (Keyboard.IsKeyDown(Key.S))
                {
                    rotationPitch += attitudeIncrement * elapsed;
                }

                if (Keyboard.IsKeyDown(Key.K))
                {
                    rotationDistance += rotationDistanceIncrement * elapsed;
                }

                if (Keyboard.IsKeyDown(Key.I))
                {
                    rotationDistance -= rotationDistanceIncrement * elapsed;
                    if (rotationDistance < 0.1)
                    {
                        rotationDistance = 0.1f;
                    }
                }
                // Matrix3D.Rotate appends each rotation, so points are turned by yaw about Y first
                // and then by pitch about X.
                Matrix3D rotated = Matrix3D.Identity;

                rotated.Rotate(new Quaternion(new Vector3D(0, 1, 0), rotationYaw));
                rotated.Rotate(new Quaternion(new Vector3D(1, 0, 0), rotationPitch));

                modelRotation=new MatrixTransform3D(rotated);
                Vector3D forward = new Vector3D(0, 0, -1);
                // modelForward is what Forward returns in this mode.
                modelForward = modelRotation.Transform(forward);

                camera.Position = new Point3D(0, 0, rotationDistance);
            }
        }

        public enum CameraMode { free=0, orbit, rotateModel };
    }
}
