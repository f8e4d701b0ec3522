/*
 * Reads three camera settings from the plugin config once in Awake, keeps them in static fields
 * and applies them to Unity's quality and lightmap settings. OnEnable applies every Harmony patch
 * in this assembly through one shared Harmony instance, and OnDisable removes them again.
 */
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using System.IO;
using UnityEngine;

namespace ArenaCamera_Mod
{
    [BepInPlugin("ArenaCamera.Mod", "Wrestling Empire ArenaCamera Mod", "1.0.7")]
    [HarmonyPatch]
    public class ArenaCameraPlugin : BaseUnityPlugin
    {
        internal static int configAntiAliasing; // Config anti aliasing value
        internal static LightmapsMode configLightmapsMode; // Config lightmaps mode value
        internal static float configShadowDistance; // Config shadow distance value
        /// <summary>
        /// UnpatchSelf in OnDisable removes only the patches registered under this id.
        /// </summary>
        internal static readonly Harmony Harmony = new Harmony("Street.WrestlingEmpire.ArenaCamera_Mod"); // Harmony instance
        internal static string PluginPath;
        /// <summary>
        /// Unity calls Awake before OnEnable, so the settings are applied before any patch is
        /// active.
        /// </summary>
        private void Awake()
        {
            // Get plugin folder path
            PluginPath = Path.GetDirectoryName(Info.Location);

            // Bind config values
            configAntiAliasing = Config.Bind("Camera", "AntiAliasing", 4, "Anti-aliasing level").Value;
            // Each Bind uses its default (4, CombinedDirectional, 900) when the key is missing.
            // Value is read only once, so later config edits don't reach these fields.
            configLightmapsMode = Config.Bind("Camera", "LightmapsMode", LightmapsMode.CombinedDirectional, "Lightmaps mode").Value;
            configShadowDistance = Config.Bind("Camera", "ShadowDistance", 900f, "Shadow distance").Value;

            // Apply configuration
            QualityLightSettings();
        }
        private void OnEnable()
        {
            // Patching...
            Harmony.PatchAll();
            Logger.LogInfo($"Loaded WECustomArenaCamera!");
        }

        private void OnDisable()
        {
            // Remove patch
            Harmony.UnpatchSelf();
            Logger.LogInfo($"Unloaded WECustomArenaCamera!");
        }

        /// <summary>
        /// Applies whatever the static fields hold, so it must run after Awake has bound them.
        /// </summary>
        internal static void QualityLightSettings()
        {
            // Apply light quality settings 
            QualitySettings.antiAliasing = configAntiAliasing;
            LightmapSettings.lightmapsMode = configLightmapsMode;
            QualitySettings.shadowDistance = configShadowDistance;
        }
    }
}
