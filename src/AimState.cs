using HarmonyLib;
using UnityEngine;

namespace ArenaCamera_Mod
{
    [HarmonyPatch(typeof(AimState), "LCPJNDDEDOP")]
    public static class AimStatePatch
    {
        private static bool result;

        [HarmonyPrefix]
        public static bool Prefix(AimState __instance, ref float __result)
        {
            GameObject camObject = GameObject.Find("CustomArenaCamera");
            if(camObject == null)
            {
                result = true;
                return result;
            }

            Camera cam = camObject.GetComponent<Camera>();

            if (cam == null)
            {
                result = true;
                return result;
            }

            __result = cam.transform.eulerAngles.y + Mathf.Atan2(__instance.Horizontal, __instance.Vertical) * 57.29578f;
            result = false;
            return result;
        }
    }
}
