/*
 * Prefixes PhotoModeUISystem.Activate so that it only enables the UI system's private render
 * system.
 */
namespace PreservePhotoMode.Patches
{
    [HarmonyLib.HarmonyPatch]
    public static class GlobalPatches
    {
        [HarmonyLib.HarmonyPatch(typeof(Game.UI.InGame.PhotoModeUISystem), "Activate")]
        [HarmonyLib.HarmonyPrefix]
        public static bool OverrideActivate(Game.Rendering.PhotoModeRenderSystem ___m_PhotoModeRenderSystem)
        {


            Mod.Log.Info("Patched Activate");
            ___m_PhotoModeRenderSystem.Enable(true);
            // Returning false stops the original Activate from running.
            return false;
        }
    }
}
