// Stand-in for the camera asset (com.ootii.Cameras): a camera that follows its anchor and holds
// the motors that the levels switch between.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace com.ootii.Cameras
{
    public class CameraController : MonoBehaviour
    {
        public Transform Anchor;
        public List<CameraMotor> Motors = new List<CameraMotor>();

        public T GetMotor<T>() where T : CameraMotor => Motors.OfType<T>().FirstOrDefault();

        void LateUpdate()
        {
            if (Anchor)
                transform.position = Anchor.position;
        }
    }

    public class CameraMotor
    {
        public bool IsActive;

        /// <summary>This motor becomes the active one; the previous one stops.</summary>
        public void Activate(CameraMotor previous)
        {
            if (previous != null)
                previous.IsActive = false;
            IsActive = true;
        }
    }

    public class OrbitFollowMotor : CameraMotor { }
    public class SplineMotor : CameraMotor { }
}
