/*
 * Swaps the angle from AimState.LCPJNDDEDOP for one offset by the "CustomArenaCamera" yaw when
 * that object has a Camera; otherwise the original method runs.
 */
using HarmonyLib;
using UnityEngine;

namespace ArenaCamera_Mod
{
    [HarmonyPatch(typeof(AimState), "LCPJNDDEDOP")]
    public static class AimStatePatch
    {
        [HarmonyPrefix]
        public static bool Prefix(AimState __instance, ref float __result)
        {
            GameObject camObject = GameObject.Find("CustomArenaCamera");
            if(camObject == null)
            {
                return true;
            }

            Camera cam = camObject.GetComponent<Camera>();

            if (cam == null)
            {
                return true;
            }

            // Horizontal is Atan2's first argument, so yaw 90 with Horizontal 1 and Vertical 0
            // gives 90 + 90 = 180 degrees.
            __result = cam.transform.eulerAngles.y + Mathf.Atan2(__instance.Horizontal, __instance.Vertical) * Mathf.Rad2Deg;
            return false;
        }
    }
}
