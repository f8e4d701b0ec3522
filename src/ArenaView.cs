/*
 * A postfix on ArenaView.DMGJOHGEOKF runs after the original and stores the "CustomArenaCamera"
 * object's Camera in the static ArenaView.ArenaCamera. A prefix on JIKCOKCCPBE turns a given
 * object to match that camera's rotation in place of the original. Without that camera,
 * ArenaCamera is left unchanged and the original runs.
 */
using HarmonyLib;
using UnityEngine;

namespace ArenaCamera_Mod
{
    [HarmonyPatch(typeof(ArenaView))]
    public static class ArenaCameraPatch
    {
        [HarmonyPostfix]
        [HarmonyPatch("DMGJOHGEOKF")]
        public static void CacheArenaCamera()
        {
            GameObject gameObject = GameObject.Find("CustomArenaCamera");

            if(gameObject != null && gameObject.GetComponent<Camera>() != null)
            {
                ArenaView.ArenaCamera = GameObject.Find("CustomArenaCamera").GetComponent<Camera>();
            }
            

        }

        //Making the object look where the custom camera is looking instead
        [HarmonyPrefix]
        [HarmonyPatch("JIKCOKCCPBE")]
        public static bool FaceArenaCamera(GameObject HJGHHNAKAPD)
        {
            GameObject camObject = GameObject.Find("CustomArenaCamera");
            if (!camObject)
            {
                return true;
            }
            Camera camera = camObject.GetComponent<Camera>();
            if (camera != null)
            {
                Quaternion cameraRotation = camera.transform.rotation;
                // Looking at a point one unit along the camera's forward, with the camera's up as
                // the up vector, copies the camera's rotation rather than facing the camera's
                // position.
                HJGHHNAKAPD.transform.LookAt(HJGHHNAKAPD.transform.position + cameraRotation * Vector3.forward, cameraRotation * Vector3.up);
                
                return false;
            }else
            {
                return true;
            }
        }
    }
}
