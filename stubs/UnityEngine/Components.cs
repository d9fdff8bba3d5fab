// Stand-in for the Unity 4 engine (not Unity): the built-in components and assets (audio, camera, text, meshes,
// renderers, rigid bodies, colliders), with only the members that Glum Tom's scripts, the other stand-ins and
// host/ call. Nothing is drawn or heard: host/'s `show` prints what would be.
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		public bool loop, mute;
		public float pitch = 1f;

		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public sealed class Camera : Behaviour {}

	public sealed class GUIText : Behaviour
	{
		public string text = "";
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public sealed class TextAsset : Object {}

	public sealed class Texture2D : Object {}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices, normals;
		public int[] triangles;
		public Vector2[] uv;
	}

	public sealed class MeshFilter : Component
	{
		Mesh m_Mesh;
		public Mesh mesh { get { return m_Mesh ?? (m_Mesh = new Mesh()); } set { m_Mesh = value; } }
	}

	public class Renderer : Component
	{
		public Material material;
		public bool enabled = true;
	}

	public sealed class MeshRenderer : Renderer {}

	public enum ForceMode { Force, Impulse }

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag, mass = 1f;
		public bool useGravity = true;
		internal Vector3 m_Force;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if(mode == ForceMode.Impulse) velocity += force / mass;
			else m_Force += force;
		}
	}

	public sealed class ConstantForce : Behaviour
	{
		public Vector3 force;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public sealed class Collision
	{
		public readonly Collider collider;
		internal Collision(Collider collider) { this.collider = collider; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal System.Collections.IEnumerator m_Routine;
		internal string m_Name;
		internal object m_Wait;
		internal float m_Until;
		internal int m_Frame, m_Step;
		internal bool m_Stopped;
	}
}
