// Stand-in for the touch-input asset (ControlFreak2): the axes that the player's thumb sets.
using System.Collections.Generic;

namespace ControlFreak2
{
    public static class CF2Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>The axis's value, 0 for one never moved.</summary>
        public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0;

        /// <summary>What the player's thumb does to the on-screen control of that axis.</summary>
        public static void SetAxis(string name, float value) => axes[name] = value;
    }
}
