// Stand-in for the bloom post-process renderer: it keeps its settings and draws nothing.
using System.Linq;
using Microsoft.Xna.Framework;

namespace BloomPostprocess
{
    public class BloomSettings
    {
        public string Name;
        public float BloomThreshold, BlurAmount, BloomIntensity, BaseIntensity, BloomSaturation, BaseSaturation;

        public BloomSettings(string name, float bloom_threshold, float blur_amount, float bloom_intensity, float base_intensity, float bloom_saturation, float base_saturation)
        {
            UpdateSettings(name, bloom_threshold, blur_amount, bloom_intensity, base_intensity, bloom_saturation, base_saturation);
        }

        public void UpdateSettings(string name, float bloom_threshold, float blur_amount, float bloom_intensity, float base_intensity, float bloom_saturation, float base_saturation)
        {
            Name = name;
            BloomThreshold = bloom_threshold;
            BlurAmount = blur_amount;
            BloomIntensity = bloom_intensity;
            BaseIntensity = base_intensity;
            BloomSaturation = bloom_saturation;
            BaseSaturation = base_saturation;
        }

        /// <summary>Plain presets, from no bloom (0) to strong bloom (7).</summary>
        public static BloomSettings[] PresetSettings = Enumerable.Range(0, 8)
            .Select(a => new BloomSettings("Preset " + a, 1 - a / 8f, a, a / 4f, 1, 1, 1)).ToArray();
    }

    /// <summary>
    /// Derives from GameComponent, whereas the XNA bloom sample's BloomComponent is a
    /// DrawableGameComponent that loads effects and draws the bloom.
    /// </summary>
    public class BloomComponent : GameComponent
    {
        public BloomSettings Settings = new BloomSettings("None", 1, 0, 0, 1, 1, 1);

        public BloomComponent(Game game) : base(game) { }
    }
}
