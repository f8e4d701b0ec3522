using HarmonyLib;
using UnityEngine;

namespace ArenaCamera_Mod
{
    /// <summary>
    /// A missing custom camera or a missing Camera component leaves the original method in charge.
    /// </summary>
    [HarmonyPatch(typeof(RotationSource), "CLPAMGDJAKN")]
    public static class RotationSourcePatch
    {
        /// <summary>
        /// The result is the camera yaw plus the direction angle in degrees, with no wrapping. For
        /// example, yaw 350, IKGCLCIAOOL 1 and ONCJKLOEGEF 0 give 350 + 90 = 440.
        /// </summary>
        [HarmonyPrefix]
        public static bool Prefix(RotationSource __instance, ref float __result)
        {
            // Find custom arena camera
            GameObject customArenaCamera = GameObject.Find("CustomArenaCamera");
            if (customArenaCamera == null)
            {
                // If custom arena camera doesn't exist - run original method for default arena camera
                return true;
            }

            // Get custom arena camera component
            Camera camera = customArenaCamera.GetComponent<Camera>();
            if (camera == null)
            {
                // If custom arena camera component doesn't exist - run original method for default arena camera
                return true;
            }

            // Calculate rotation relative to custom arena camera
            __result = camera.transform.eulerAngles.y + Mathf.Atan2(__instance.IKGCLCIAOOL, __instance.ONCJKLOEGEF) * Mathf.Rad2Deg;
            // Don't run original method for default arena camera
            return false;
        }
    }
}
