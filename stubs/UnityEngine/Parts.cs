// Stand-in of the engine (UnityEngine, TMPro), not a part of the game: bodies and sphere colliders
// for Host's plain physics, input that the host sets, the camera, materials and texts.
using System.Collections.Generic;

namespace UnityEngine
{
    // Velocity moves the body each physics step; a force adds to velocity at the next step.
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        internal Vector3 force;

        public void AddForce(Vector3 force) => this.force += force;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public enum KeyCode
    {
        Space, P, Q, E, Keypad3, Keypad4
    }

    // The host says what is held, where the axes stand and where the mouse is.
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;

        public static bool GetKey(KeyCode key) => held.Contains(key);

        // True in the first frame that the key is held.
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);

        public static void SetKey(KeyCode key, bool isHeld)
        {
            if (isHeld) held.Add(key);
            else held.Remove(key);
        }

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void EndFrame()
        {
            heldBefore.Clear();
            heldBefore.UnionWith(held);
        }
    }

    // A pinhole at the camera's transform: 60 degrees of vertical view on a 1920 x 1080 screen.
    public class Camera : Component
    {
        const float WIDTH = 1920f, HEIGHT = 1080f;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tan = System.MathF.Tan(System.MathF.PI / 6);
            var local = new Vector3((pos.x / WIDTH * 2 - 1) * tan * WIDTH / HEIGHT, (pos.y / HEIGHT * 2 - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class Material
    {
        public Color color;
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text;
    }
}
