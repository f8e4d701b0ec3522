// Stand-in for the Unity engine (UnityEngine.dll), which can't be had here: a plain scene of named GameObjects
// and their components, with real rotation and projection math through System.Numerics.
// Only what the mod, the other stand-ins, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// True for any non-null object here, destroyed or not; in Unity a destroyed object
        /// converts to false.
        /// </summary>
        public static implicit operator bool(Object obj) => obj is not null;

        // Takes a GameObject out of the scene
        public static void Destroy(Object obj) => GameObject.Scene.Remove(obj as GameObject);
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> Scene = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            Scene.Add(this);
        }

        public Transform transform { get; }

        public static GameObject Find(string name) => Scene.Find(obj => obj.name == name);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Runs a MonoBehaviour's Awake and then its OnEnable, as the engine does
        public T AddComponent<T>() where T : Component, new()
        {
            T component = Attach(new T());
            component.Send("Awake");
            component.Send("OnEnable");
            return component;
        }

        private T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal void Send(string message) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                Send(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour { }

    public class AudioListener : Behaviour { }

    public class Camera : Behaviour
    {
        // The first camera on an object tagged MainCamera
        public static Camera main => GameObject.Scene.Where(obj => obj.tag == "MainCamera").Select(obj => obj.GetComponent<Camera>()).FirstOrDefault(cam => cam != null);

        // Perspective projection with a 60° vertical field of view on a 1920×1080 screen, origin bottom-left, z the depth in front of the camera
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            N.Vector3 local = N.Vector3.Transform(position.ToNumerics() - transform.position.ToNumerics(), N.Quaternion.Conjugate(transform.rotation.ToNumerics()));
            float focal = (float)(540 / Math.Tan(Math.PI / 6));
            return new Vector3(960 + focal * local.X / local.Z, 540 + focal * local.Y / local.Z, local.Z);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);

        // Rotation in degrees, each in [0, 360), in Unity's order: z, then x, then y
        public Vector3 eulerAngles
        {
            get
            {
                Quaternion q = rotation;
                double pitch = Math.Asin(Math.Clamp(2 * (q.w * q.x - q.y * q.z), -1, 1));
                double yaw = Math.Atan2(2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y));
                double roll = Math.Atan2(2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z));
                return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
            }
        }

        // Turns so that forward points at the target and up leans to worldUp
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            N.Vector3 forward = N.Vector3.Normalize(worldPosition.ToNumerics() - position.ToNumerics());
            N.Vector3 right = N.Vector3.Normalize(N.Vector3.Cross(worldUp.ToNumerics(), forward));
            N.Vector3 up = N.Vector3.Cross(forward, right);
            // Each row is where the rotation takes the local right, up and forward
            var basis = new N.Matrix4x4(right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, forward.X, forward.Y, forward.Z, 0, 0, 0, 0, 1);
            rotation = Quaternion.From(N.Quaternion.CreateFromRotationMatrix(basis));
        }

        private static float Degrees(double radians) => (float)((radians * 180 / Math.PI % 360 + 360) % 360);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";

        internal N.Vector3 ToNumerics() => new N.Vector3(x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        // Degrees about z, then x, then y, as Unity turns
        public static Quaternion Euler(float x, float y, float z) =>
            From(N.Quaternion.CreateFromYawPitchRoll(y / Mathf.Rad2Deg, x / Mathf.Rad2Deg, z / Mathf.Rad2Deg));

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            N.Vector3 turned = N.Vector3.Transform(point.ToNumerics(), rotation.ToNumerics());
            return new Vector3(turned.X, turned.Y, turned.Z);
        }

        internal N.Quaternion ToNumerics() => new N.Quaternion(x, y, z, w);

        internal static Quaternion From(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
    }

    public static class Mathf
    {
        public const float Rad2Deg = 57.29578f;

        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
    }

    public enum LightmapsMode { NonDirectional = 0, CombinedDirectional = 1 }

    public static class QualitySettings
    {
        public static int antiAliasing;
        public static float shadowDistance;
    }

    public static class LightmapSettings
    {
        public static LightmapsMode lightmapsMode;
    }
}
