// Stand-in for the Unity engine: an RGBA colour.
namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white => new Color(1, 1, 1);
        public static Color cyan => new Color(0, 1, 1);

        /// <summary>
        /// Two decimals per channel; Unity prints three.
        /// </summary>
        public override string ToString() => $"RGBA({r:0.00}, {g:0.00}, {b:0.00}, {a:0.00})";
    }
}
