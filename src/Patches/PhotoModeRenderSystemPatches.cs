/*
 * Prefixes PhotoModeRenderSystem.DisableAllCameraProperties so that, instead of disabling them, it
 * turns every photo mode property on and skips the original method.
 */
using Game.Rendering;
using System.Collections.Generic;

namespace PreservePhotoMode.Patches
{
    [HarmonyLib.HarmonyPatch]
    public static class PhotoModeRenderSystemPatches
    {
        /// <summary>
        /// Harmony passes the patched render system in as __instance.
        /// </summary>
        [HarmonyLib.HarmonyPatch(typeof(PhotoModeRenderSystem), "DisableAllCameraProperties")]
        [HarmonyLib.HarmonyPrefix]

        public static bool DontDisableAllCameraPropertiesPlease(PhotoModeRenderSystem __instance)
        {

            Mod.Log.Info("Patched CameraProperties");
            foreach (KeyValuePair<string, Game.Rendering.CinematicCamera.PhotoModeProperty> item in __instance.photoModeProperties)
            {
                // The null-conditional call skips properties that have no setEnabled delegate.
                item.Value.setEnabled?.Invoke(true);
            }
            // Returning false means the original disabling code never runs.
            return false;
        }
    }
}
