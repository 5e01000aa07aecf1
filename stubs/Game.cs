// Stand-in for the host game and its engine (not the game): only the types and members the mod uses.
using System;
using System.Collections.Generic;
using Colossal.IO.AssetDatabase;
using Game.Modding;
using Game.Rendering;
using Game.Rendering.CinematicCamera;

namespace Colossal.Logging
{
    public interface ILog
    {
        void Info(string message);
        ILog SetShowsErrorsInUI(bool showsErrorsInUI);
    }

    public static class LogManager
    {
        public static ILog GetLogger(string name)
        {
            return new ConsoleLog(name);
        }

        // Writes each line to the console with the logger's name.
        private class ConsoleLog : ILog
        {
            private readonly string m_Name;

            public ConsoleLog(string name)
            {
                m_Name = name;
            }

            public void Info(string message)
            {
                Console.WriteLine($"[{m_Name}] {message}");
            }

            public ILog SetShowsErrorsInUI(bool showsErrorsInUI)
            {
                return this;
            }
        }
    }
}

namespace Colossal.IO.AssetDatabase
{
    public class ExecutableAsset
    {
        public string path { get; set; }
    }
}

namespace Unity.Entities
{
    public abstract class SystemBase
    {
        protected abstract void OnUpdate();
    }
}

namespace UnityEngine.Scripting
{
    public class PreserveAttribute : Attribute
    {
    }
}

namespace Game
{
    public class UpdateSystem
    {
    }
}

namespace Game.Modding
{
    public interface IMod
    {
        void OnLoad(UpdateSystem updateSystem);
        void OnDispose();
    }

    public class ModManager
    {
        // Resolves the asset from the file of the mod's own assembly; false where it has none.
        public bool TryGetExecutableAsset(IMod mod, out ExecutableAsset asset)
        {
            string path = mod.GetType().Assembly.Location;
            asset = string.IsNullOrEmpty(path) ? null : new ExecutableAsset { path = path };
            return asset != null;
        }
    }
}

namespace Game.SceneFlow
{
    public class GameManager
    {
        public static GameManager instance { get; } = new GameManager();

        public ModManager modManager { get; } = new ModManager();
    }
}

namespace Game.Rendering.CinematicCamera
{
    public class PhotoModeProperty
    {
        public Action<bool> setEnabled;
    }
}

namespace Game.Rendering
{
    public class PhotoModeRenderSystem
    {
        public Dictionary<string, PhotoModeProperty> photoModeProperties { get; } = new Dictionary<string, PhotoModeProperty>();

        public void Enable(bool enable)
        {
            if (!enable)
                DisableAllCameraProperties();
        }

        private void DisableAllCameraProperties()
        {
            foreach (PhotoModeProperty property in photoModeProperties.Values)
                property.setEnabled?.Invoke(false);
        }
    }
}

namespace Game.UI.InGame
{
    public class PhotoModeUISystem
    {
        private readonly PhotoModeRenderSystem m_PhotoModeRenderSystem;

        public PhotoModeUISystem(PhotoModeRenderSystem photoModeRenderSystem)
        {
            m_PhotoModeRenderSystem = photoModeRenderSystem;
        }

        public void Activate(bool enable)
        {
            m_PhotoModeRenderSystem.Enable(enable);
        }
    }
}
