// Stand-in for HarmonyX's Harmony.UnpatchSelf (HarmonyX is the Harmony that BepInEx ships, and no registry serves it),
// over NuGet's Lib.Harmony: removes the patches of this instance's own id.
namespace HarmonyLib
{
    public static class HarmonyXExtensions
    {
        public static void UnpatchSelf(this Harmony harmony) => harmony.UnpatchAll(harmony.Id);
    }
}
