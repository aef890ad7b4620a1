// Stand-ins for the weapon package (HWRWeaponSystem): a controller that fires one of its
// launchers, printing and counting each shot, the launcher and the aiming script.
using UnityEngine;

namespace HWRWeaponSystem
{
    public class WeaponLauncher : MonoBehaviour { }

    public class WeaponController : MonoBehaviour
    {
        public WeaponLauncher[] WeaponLists = new WeaponLauncher[0];
        public int ShotsFired;

        public void LaunchWeapon(int index)
        {
            ShotsFired++;
            Debug.Log("[weapon] " + name + " fires " + (index < WeaponLists.Length && WeaponLists[index] ? WeaponLists[index].name : "weapon " + index));
        }
    }

    public class AILook : MonoBehaviour
    {
        public float Distance;
    }
}
