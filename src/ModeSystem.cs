/*
 * Declares an ECS system whose update does nothing, with [Preserve] guarding it against code
 * stripping.
 */
using Game;
using Game.UI.InGame;
using Unity.Entities;
using UnityEngine.Scripting;

namespace PreservePhotoMode
{
    class ModeSystem : SystemBase
    {
        [Preserve]
        protected override void OnUpdate()
        {
        }

        [Preserve]
        public ModeSystem()
        {
        }
    }
}
