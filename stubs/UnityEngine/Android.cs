// Stand-in for the device's permission dialog (UnityEngine.Android.Permission): a request is
// granted unless the host told the device to answer no.
using System.Collections.Generic;

namespace UnityEngine.Android
{
    public struct Permission
    {
        public const string ExternalStorageRead = "android.permission.READ_EXTERNAL_STORAGE";
        static readonly HashSet<string> granted = new HashSet<string>();

        /// <summary>How the device answers the next requests; the host's "permission yes|no".</summary>
        public static bool DeviceAnswersYes = true;

        public static bool HasUserAuthorizedPermission(string permission) { return granted.Contains(permission); }

        public static void RequestUserPermission(string permission)
        {
            if (granted.Contains(permission)) return;
            Debug.Log("[device] asks for " + permission + ": " + (DeviceAnswersYes ? "allowed" : "denied"));
            if (DeviceAnswersYes) granted.Add(permission);
        }
    }
}
