/*
 * Checks the mod against the stub game: each test builds a fresh render system with two
 * properties, loads the mod in the constructor and unloads it in Dispose, while console output is
 * captured so the mod's log can be read. Bloom records every setEnabled call in m_Switched and
 * Grain has no delegate, so only Bloom entries can ever appear there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Game;
using Game.Rendering;
using Game.Rendering.CinematicCamera;
using Game.UI.InGame;
using HarmonyLib;
using Xunit;

namespace PreservePhotoMode.Tests
{
    // Harmony patches are process-wide, so every test stays in this one class and unloads the mod.
    public class ModTests : IDisposable
    {
        private const string k_Log = "[PreservePhotoMode.Mod] ";
        private readonly StringWriter m_Console = new StringWriter();
        private readonly List<string> m_Switched = new List<string>();
        private readonly PhotoModeRenderSystem m_RenderSystem = new PhotoModeRenderSystem();
        private readonly Mod m_Mod = new Mod();

        public ModTests()
        {
            // Redirects Console for the whole process, so the stub logger's lines, each prefixed
            // with the logger name in brackets, land in m_Console.
            Console.SetOut(m_Console);
            m_RenderSystem.photoModeProperties["Bloom"] = new PhotoModeProperty { setEnabled = on => m_Switched.Add("Bloom " + on) };
            m_RenderSystem.photoModeProperties["Grain"] = new PhotoModeProperty();
            m_Mod.OnLoad(new UpdateSystem());
        }

        public void Dispose()
        {
            m_Mod.OnDispose();
        }

        private string[] LogLines()
        {
            // RemoveEmptyEntries drops the empty piece left after the final newline.
            return m_Console.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void OnLoadAppliesEveryPatchUnderItsIdAndLogs()
        {
            // The last expected line matches the stub ModManager, which takes the path from the
            // assembly of the mod's type.
            Assert.Equal(new[] { k_Log + "Harmony patches started", k_Log + "OnLoad", k_Log + "Current mod asset at " + typeof(Mod).Assembly.Location }, LogLines());
            foreach (var method in new[] { AccessTools.Method(typeof(PhotoModeUISystem), "Activate"), AccessTools.Method(typeof(PhotoModeRenderSystem), "DisableAllCameraProperties") })
            {
                var prefixes = Harmony.GetPatchInfo(method).Prefixes;
                Assert.Equal(2, prefixes.Count);
                Assert.All(prefixes, prefix => Assert.Equal(Mod.GUID + ".Mod", prefix.owner));
            }
        }

        [Fact]
        public void LeavingPhotoModeKeepsTheRenderSystemEnabled()
        {
            new PhotoModeUISystem(m_RenderSystem).Activate(false);

            Assert.Empty(m_Switched);
            Assert.Contains(k_Log + "Patched Activate", LogLines());
        }

        [Fact]
        public void DisablingTheRenderSystemSwitchesEveryPropertyWithSetEnabledOn()
        {
            m_RenderSystem.Enable(false);

            Assert.Equal(new[] { "Bloom True" }, m_Switched);
        }

        [Fact]
        public void OnDisposeRemovesThePatchesAndIsSafeBeforeOnLoad()
        {
            new Mod().OnDispose();
            // The loaded mod is unloaded here and again by Dispose, so a second OnDispose must not
            // fail; the Activate below then runs the unpatched stub path, which switches Bloom
            // off.
            m_Mod.OnDispose();
            new PhotoModeUISystem(m_RenderSystem).Activate(false);

            Assert.Equal(new[] { "Bloom False" }, m_Switched);
            Assert.Contains(k_Log + "OnDispose", LogLines());
        }
    }
}
