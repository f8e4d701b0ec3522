using HarmonyLib;
using UnityEngine;
namespace ArenaCamera_Mod
{
    /// <summary>
    /// Every patch in this class finds the custom camera by the object name "CustomArenaCamera" on
    /// each call, so renaming that object silently returns the game to its default camera.
    /// </summary>
    [HarmonyPatch(typeof(ArenaHost))]
    public static class ArenaHostPatch
    {
        /// <summary>
        /// Hands the custom arena camera to the arena host after the original method has run.
        /// </summary>
        [HarmonyPatch("ICKGKDOKJEN")]
        [HarmonyPostfix]
        public static void AssignCameraPostfix()
        {
            // Find custom arena camera
            GameObject customArenaCamera = GameObject.Find("CustomArenaCamera");
            // Both checks are needed because the object can exist without a Camera component; in
            // that case the host keeps whatever camera the original method assigned.
            if (customArenaCamera != null && customArenaCamera.GetComponent<Camera>() != null)
            {
                // Use custom arena camera as the arena host camera
                ArenaHost.BOBMFGJLKLH = GameObject.Find("CustomArenaCamera").GetComponent<Camera>();
            }
        }

        /// <summary>
        /// Allows the custom arena camera to function in the arena.
        /// </summary>
        /// <returns>
        /// true to run method for default arena camera, otherwise false.
        /// </returns>
        [HarmonyPatch("CBCBDOBPIBJ")]
        [HarmonyPrefix]
        public static bool AlignToCameraPrefix(GameObject HFNGNNHNFIC)
        {
            // Find custom arena camera
            GameObject customArenaCamera = GameObject.Find("CustomArenaCamera");
            // Only one AudioListener should be active at a time, so every branch below hands
            // listening to exactly one of the main camera and the custom camera.
            Camera mainCamera = Camera.main;

            // If custom arena camera doesn't exist...
            if (!customArenaCamera)
            {
                // Check if main camera audio listener is already enabled
                var mainListenerEnabled = mainCamera.GetComponent<AudioListener>().enabled;
                // This restores the main listener if an earlier call switched it off in favour of
                // a custom camera that is now gone.
                if (!mainListenerEnabled)
                {
                    // Force main camera audio listener to be enabled
                    mainCamera.GetComponent<AudioListener>().enabled = true;
                }
                // Run original method for default arena camera
                return true;
            }
            // Get custom arena camera component
            Camera camera = customArenaCamera.GetComponent<Camera>();
            // If the object has no Camera component, it is handled like a missing custom camera:
            // the main listener is restored and the original method runs.
            if (camera != null)
            {
                // Get custom arena camera rotation
                Quaternion rotation = camera.transform.rotation;

                // Look towards custom arena camera rotation
                HFNGNNHNFIC.transform.LookAt(HFNGNNHNFIC.transform.position + rotation * Vector3.forward, rotation * Vector3.up);

                // Check if custom arena camera audio listener is already enabled
                var customListenerEnabled = camera.GetComponent<AudioListener>().enabled;
                // The swap only happens while the custom listener is off, so after the first call
                // this does nothing.
                if (!customListenerEnabled)
                {
                    // Force main camera audio listener to be disabled
                    mainCamera.GetComponent<AudioListener>().enabled = false;
                    // Force custom arena camera audio listener to be enabled
                    camera.GetComponent<AudioListener>().enabled = true;
                }
                // Don't run original method for default arena camera
                return false;
            }
            else
            {
                // Check if main camera audio listener is already enabled
                var mainListenerEnabled = mainCamera.GetComponent<AudioListener>().enabled;
                if (!mainListenerEnabled)
                {
                    // Force main camera audio listener to be enabled
                    mainCamera.GetComponent<AudioListener>().enabled = true;
                }
            }
            // Run original method for default arena camera
            return true;
        }
    }
}
