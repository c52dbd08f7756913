// Stand-in for the Unity engine's built-in components and assets that the scripts touch: audio,
// Animator, 2D physics (not simulated: bodies and joints hold their values), TextMesh, the line
// renderer and edge collider of drawn lines, and textures. There is no renderer, so pixels read
// from the screen are blank; a texture encodes to JPEG through StbImageWriteSharp.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : MonoBehaviour
    {
        public AudioClip clip;
        public bool loop;
        private float playingUntil = -1f;
        private readonly List<(AudioClip clip, float until)> shots = new List<(AudioClip, float)>();

        public bool isPlaying => Time.time < playingUntil || shots.Any(s => Time.time < s.until);

        /// <summary>The names of the clips sounding now.</summary>
        public IEnumerable<string> playingClips =>
            shots.Where(s => Time.time < s.until).Select(s => s.clip.name)
                .Concat(Time.time < playingUntil ? new[] { clip.name } : new string[0]);

        public void Play() => playingUntil = loop ? float.MaxValue : Time.time + clip.length;

        public void Stop() => playingUntil = -1f;

        public void PlayOneShot(AudioClip c) => shots.Add((c, Time.time + c.length));
    }

    public class Animator : MonoBehaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;

        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
    }

    public struct JointMotor2D
    {
        public float motorSpeed;
        public float maxMotorTorque;
    }

    public class WheelJoint2D : Component
    {
        public JointMotor2D motor;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class LineRenderer : Component
    {
        private Vector3[] points = new Vector3[0];

        public int positionCount
        {
            get => points.Length;
            set => System.Array.Resize(ref points, value);
        }

        public void SetPositions(Vector3[] positions) => positions.CopyTo(points, 0);

        public Vector3 GetPosition(int index) => points[index];
    }

    public class EdgeCollider2D : Component
    {
        public Vector2[] points;
    }

    public enum TextureFormat
    {
        RGB24 = 3,
    }

    public class Texture2D : Object
    {
        public readonly int width, height;
        private readonly byte[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 3];
        }

        /// <summary>Nothing is rendered here, so what is read stays blank.</summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }

        public void Apply() { }

        public byte[] EncodeToJPG()
        {
            MemoryStream stream = new MemoryStream();
            new ImageWriter().WriteJpg(pixels, width, height, ColorComponents.RedGreenBlue, stream, 75);
            return stream.ToArray();
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
    }
}
