using HarmonyLib;
using UnityEngine;

namespace ArenaCamera_Mod
{
    [HarmonyPatch]
    public class CameraPatchSetup : MonoBehaviour
    {
        /// <summary>
        /// Moves the custom arena camera to the position and rotation of the main camera.
        /// </summary>
        [HarmonyPatch(typeof(Scene_Match_Setup), "AdjustCamera")]
        [HarmonyPostfix]
        public static void Scene_Match_Setup_AdjustCamera_Postfix()
        {
            // Find custom arena camera
            GameObject customArenaCamera = GameObject.Find("CustomArenaCamera");
            // This runs after the game has placed its main camera, so the custom camera starts
            // from the same view; without a custom camera, nothing is moved.
            if (customArenaCamera != null)
            {
                // Get position and rotation of main camera
                Vector3 position = Camera.main.transform.position;
                Quaternion rotation = Camera.main.transform.rotation;

                // Apply them to custom arena camera
                customArenaCamera.transform.position = position;
                customArenaCamera.transform.rotation = rotation;
            }
        }
    }
}
