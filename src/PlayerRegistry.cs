/*
 * Replaces three PlayerRegistry lookups with projections through the "CustomArenaCamera" Camera:
 * CHDIFHAKFLC, OHLBJLHHIHD and BGMAJCJLLPN return the screen x, screen y and depth of the player
 * at index DLMFHPGACEP. Each prefix first finds the camera by name and lets the original run if
 * the object or its Camera is missing. Otherwise it sets __result and skips the original.
 */
using HarmonyLib;
using UnityEngine;

namespace ArenaCamera_Mod
{
    [HarmonyPatch(typeof(PlayerRegistry))]
    public static class PlayerRegistryPatch
    {

        [HarmonyPatch("CHDIFHAKFLC")]
        [HarmonyPrefix]
        public static bool GetScreenX(int DLMFHPGACEP, PlayerRegistry __instance, ref float __result)
        {
            GameObject camObject = GameObject.Find("CustomArenaCamera");
            if (camObject == null)
            {
                return true;
            }
            Camera camera = camObject.GetComponent<Camera>();
            if (camera == null)
            {
                return true;
            }

            // A null slot in Players yields 0 rather than letting the original compute a value.
            __result = 0f;
            if (__instance.Players[DLMFHPGACEP] != null)
            {
                // x is in pixels in Unity screen space, whose origin is the bottom-left corner.
                __result = camera.WorldToScreenPoint(__instance.Players[DLMFHPGACEP].transform.position).x;
            }
            return false;
        }

        [HarmonyPatch("OHLBJLHHIHD")]
        [HarmonyPrefix] 
        public static bool GetScreenY(int DLMFHPGACEP, PlayerRegistry __instance, ref float __result)
        {
            GameObject camObject = GameObject.Find("CustomArenaCamera");
            if (camObject == null)
            {
                return true;
            }
            Camera camera = camObject.GetComponent<Camera>();
            if (camera == null)
            {
                return true;
            }

            __result = 0f;
            if (__instance.Players[DLMFHPGACEP] != null)
            {
                // Screen-space y grows upward from the bottom edge, unlike GUI coordinates.
                __result = camera.WorldToScreenPoint(__instance.Players[DLMFHPGACEP].transform.position).y;
            }
            return false;
        }

        [HarmonyPatch("BGMAJCJLLPN")]
        [HarmonyPrefix]
        public static bool GetScreenDepth(int DLMFHPGACEP, PlayerRegistry __instance, ref float __result)
        {
            GameObject camObject = GameObject.Find("CustomArenaCamera");
            if (camObject == null)
            {
                return true;
            }
            Camera camera = camObject.GetComponent<Camera>();
            if (camera == null)
            {
                return true;
            }

            __result = 0f;
            if (__instance.Players[DLMFHPGACEP] != null)
            {
                // z is the player's distance in world units along the camera's forward axis, and
                // it is negative when the player is behind the camera.
                __result = camera.WorldToScreenPoint(__instance.Players[DLMFHPGACEP].transform.position).z;
            }
            return false;
        }
    }
}
