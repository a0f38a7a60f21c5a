// Stand-in for the game engine's rendering and animation parts. There is no renderer: a camera's
// Render() fills its target with its clear colour, and ReadPixels copies from the active target.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TextureFormat { ARGB32 }

    public class Texture : Object
    {
        public int width;
        public int height;
        internal Color[] m_pixels;

        public Color GetPixel(int x, int y) { return m_pixels[y * width + x]; }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            m_pixels = new Color[width * height];
        }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            m_pixels = new Color[width * height];
        }

        /// <summary>
        /// Copies the source rectangle of the active render target to (destX, destY).
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            RenderTexture from = RenderTexture.active;
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++)
                {
                    m_pixels[(destY + y) * width + destX + x] = from.GetPixel((int)source.x + x, (int)source.y + y);
                }
            }
        }

        public void Apply() { }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public Color backgroundColor;
        public RenderTexture targetTexture;

        /// <summary>
        /// The enabled camera whose object is tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get { return Engine.s_objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }

        public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        public void Render()
        {
            if (targetTexture != null)
            {
                System.Array.Fill(targetTexture.m_pixels, backgroundColor);
            }
        }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public string sortingLayerName = "Default";
    }

    public class ParticleSystem : Component
    {
        public bool loop = true;
    }

    public struct AnimatorStateInfo
    {
        public string name;
        public float length;
    }

    /// <summary>
    /// Holds its clips' lengths by name and the state it plays; a clip it does not hold is 0 s long.
    /// </summary>
    public class Animator : Behaviour
    {
        public Dictionary<string, float> clipLengths = new Dictionary<string, float>();
        private AnimatorStateInfo m_state;

        public void Play(string stateName)
        {
            m_state = new AnimatorStateInfo { name = stateName, length = clipLengths.TryGetValue(stateName, out float length) ? length : 0f };
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return m_state; }
    }
}
