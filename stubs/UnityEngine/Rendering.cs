// Stand-in for the game engine's rendering and sound state: particle systems, renderers,
// materials and audio sources hold what the game sets; nothing is drawn or heard.
using System;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public int maxParticles { get; set; }
        public EmissionModule emission => new EmissionModule { system = this };
        internal bool emitting;

        /// <summary>A view on the system: setting enabled switches the system's emission.</summary>
        public struct EmissionModule
        {
            internal ParticleSystem system;
            public bool enabled { get => system.emitting; set => system.emitting = value; }
        }
    }

    public class Material
    {
        public Color color { get; set; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; } = new Material();
    }

    public class MeshRenderer : Renderer { }
    public class AudioClip { }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        public float volume { get; set => field = Math.Clamp(value, 0, 1); } = 1;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
