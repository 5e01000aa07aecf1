/*
 * Loads as a game mod: on load it creates a Harmony instance and applies every Harmony-annotated
 * class in this assembly, and on dispose it removes them by the same id. Two nested prefixes
 * replace PhotoModeUISystem.Activate with a plain render-system enable, and replace
 * PhotoModeRenderSystem.DisableAllCameraProperties with a loop that enables every photo mode
 * property.
 */
using Colossal.IO.AssetDatabase;
using Colossal.Logging;
using Game;
using Game.Modding;
using Game.Rendering.CinematicCamera;
using Game.SceneFlow;
using Unity.Entities;
using System.Collections.Generic;
using System.Reflection;
using HarmonyLib;
using Game.Rendering;
using Game.UI.InGame;
namespace PreservePhotoMode

{
    public class Mod : IMod
    {
        public const string GUID = "com.soldazo.photomodepreserve";
        public static ILog Log = LogManager.GetLogger(nameof(PreservePhotoMode) + "." + nameof(Mod)).SetShowsErrorsInUI(true);
        private Harmony _harmony;

        public void OnLoad(UpdateSystem updateSystem)
        {
            // This id must match the one passed to UnpatchAll in OnDispose, because unpatching by
            // id removes only the patches owned by that id.
            _harmony = new Harmony(Mod.GUID + "." + nameof(Mod));
            _harmony.PatchAll(typeof(Mod).Assembly);
            Log.Info("Harmony patches started");


            Log.Info(nameof(OnLoad));

            // Logs the path only when the lookup succeeds; a failed lookup is silent.
            if (GameManager.instance.modManager.TryGetExecutableAsset(this, out var asset))
                Log.Info($"Current mod asset at {asset.path}");


        }

        public void OnDispose()
        {
            // The null check covers disposal when OnLoad never created the instance.
            _harmony?.UnpatchAll(Mod.GUID + "." + nameof(Mod));
            Log.Info(nameof(OnDispose));
        }
        [HarmonyPatch(typeof(PhotoModeUISystem), "Activate")]
        public static class ActivatePatch
        {
            /// <summary>
            /// The triple underscore makes Harmony inject the target's private
            /// m_PhotoModeRenderSystem field.
            /// </summary>
            [HarmonyPrefix]
            public static bool PrefixActivate(PhotoModeRenderSystem ___m_PhotoModeRenderSystem)
            {

                Log.Info("Patched Activate");

                ___m_PhotoModeRenderSystem.Enable(true);
                // Returning false skips the original Activate, so enabling the render system is
                // all that happens.
                return false;
            }
        }
        [HarmonyPatch(typeof(PhotoModeRenderSystem), "DisableAllCameraProperties")]
        public static class DisableAllCameraPropertiesPatch
        {
            [HarmonyPrefix]
            public static bool PrefixDisableAllCameraProperties(PhotoModeRenderSystem __instance)
            {

                Log.Info("Patched CameraProperties");
                // Properties whose setEnabled is null are skipped by the null-conditional call.
                foreach (KeyValuePair<string, Game.Rendering.CinematicCamera.PhotoModeProperty> item in __instance.photoModeProperties)
                {
                    item.Value.setEnabled?.Invoke(true);
                }
                return false;
            }
        }
    }
}
