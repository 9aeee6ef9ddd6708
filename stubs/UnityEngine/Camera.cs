// Stand-in for UnityEngine's Camera, CameraClearFlags and Ray (the Unity engine can't be had here): settings are
// kept; points map through an orthographic view of the whole Screen around the camera's position. Nothing is drawn.
using System.Linq;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public sealed class Camera : Behaviour
    {
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));

        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public float depth { get; set; }
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; }
        public int cullingMask { get; set; } = -1;
        public float farClipPlane { get; set; } = 1000f;
        public RenderTexture targetTexture { get; set; }
        public float orthographicSize { get; set; } = 5f;

        float Scale => orthographicSize * 2 / Screen.height;

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / Scale + Screen.width / 2f, (p.y - c.y) / Scale + Screen.height / 2f, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * Scale, c.y + (p.y - Screen.height / 2f) * Scale, c.z + p.z);
        }

        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);
    }
}
