using HarmonyLib;
using UnityEngine;

namespace ArenaCamera_Mod
{
    /// <summary>
    /// The three prefixes share one shape, and each returns one component of WorldToScreenPoint for
    /// entry FNLOGBBADOD of CBLJCJMAPGH. That index must be within the array bounds.
    /// </summary>
    [HarmonyPatch(typeof(FighterRoster))]
    public static class FighterRosterPatch
    {
        [HarmonyPatch("IIADHBINFNF")]
        [HarmonyPrefix]
        public static bool ScreenXPrefix(int FNLOGBBADOD, FighterRoster __instance, ref float __result)
        {
            // Find custom arena camera
            GameObject customArenaCamera = GameObject.Find("CustomArenaCamera");
            // If custom arena camera doesn't exist...
            if (customArenaCamera == null)
            {
                // Run original method for default arena camera
                return true;
            }

            // Get custom arena camera component
            Camera camera = customArenaCamera.GetComponent<Camera>();
            // A missing Camera component also falls back to the original method.
            if (camera == null)
            {
                // Run original method for default arena camera
                return true;
            }

            // Get screen position from custom arena camera
            __result = 0f;
            // An empty roster slot yields 0 without running the original method, so callers get 0
            // rather than the default camera's value.
            if (__instance.CBLJCJMAPGH[FNLOGBBADOD] != null)
            {
                // x is in pixels, measured from the left edge of the screen.
                __result = camera.WorldToScreenPoint(__instance.CBLJCJMAPGH[FNLOGBBADOD].transform.position).x;
            }
            // Don't run original method for default arena camera
            return false;
        }

        [HarmonyPatch("BFOKIODPEND")]
        [HarmonyPrefix]
        public static bool ScreenYPrefix(int FNLOGBBADOD, FighterRoster __instance, ref float __result)
        {
            // Find custom arena camera
            GameObject customArenaCamera = GameObject.Find("CustomArenaCamera");
            // If custom arena camera doesn't exist...
            if (customArenaCamera == null)
            {
                // Run original method for default arena camera
                return true;
            }

            // Get custom arena camera component
            Camera camera = customArenaCamera.GetComponent<Camera>();
            if (camera == null)
            {
                // Run original method for default arena camera
                return true;
            }

            // Get screen position from custom arena camera
            __result = 0f;
            if (__instance.CBLJCJMAPGH[FNLOGBBADOD] != null)
            {
                // y is in pixels, measured from the bottom edge, because Unity screen space starts
                // at the bottom-left.
                __result = camera.WorldToScreenPoint(__instance.CBLJCJMAPGH[FNLOGBBADOD].transform.position).y;
            }
            // Don't run original method for default arena camera
            return false;
        }

        [HarmonyPatch("MPPLIKGJJNP")]
        [HarmonyPrefix]
        public static bool ScreenZPrefix(int FNLOGBBADOD, FighterRoster __instance, ref float __result)
        {
            // Find custom arena camera
            GameObject customArenaCamera = GameObject.Find("CustomArenaCamera");
            // If custom arena camera doesn't exist...
            if (customArenaCamera == null)
            {
                // Run original method for default arena camera
                return true;
            }

            // Get custom arena camera component
            Camera camera = customArenaCamera.GetComponent<Camera>();
            if (camera == null)
            {
                // Run original method for default arena camera
                return true;
            }

            // Get screen position from custom arena camera
            __result = 0f;
            if (__instance.CBLJCJMAPGH[FNLOGBBADOD] != null)
            {
                // z is the distance from the camera in world units, and a negative value means the
                // point lies behind the camera.
                __result = camera.WorldToScreenPoint(__instance.CBLJCJMAPGH[FNLOGBBADOD].transform.position).z;
            }
            // Don't run original method for default arena camera
            return false;
        }
    }
}
