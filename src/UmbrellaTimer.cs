using UnityEngine;

/// <summary>
/// The circle around the umbrella button: one frame for each count of shields left, 3 down to 0.
/// </summary>
[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class UmbrellaTimer : MonoBehaviour
{
	public Material SpriteSheet;

	private Mesh m_Mesh;
	private MeshFilter m_MeshFilter;
	private MeshRenderer m_MeshRenderer;
	private Vector2[] m_Uv;
	private bool m_Updateing;

	// sprite sheet: 4 circle frames in a row, frame n for n shields left
	private const float m_UVLen_x = 0.25f;
	private const float m_UVLen_y = 1.0f;

	private static UmbrellaTimer m_Instance = null;		//  Singletone

	public static UmbrellaTimer GetInstance
	{
		get { return m_Instance; }
	}

	void Awake()
	{
		m_Instance = this;

		m_MeshFilter = (MeshFilter)GetComponent(typeof(MeshFilter));
		m_MeshRenderer = (MeshRenderer)GetComponent(typeof(MeshRenderer));
		m_MeshRenderer.renderer.material = SpriteSheet;
		m_Mesh = m_MeshFilter.mesh;

		Vector3[] vertices = new Vector3[4];
		vertices[0] = new Vector3(-0.75f, -0.75f, 0);
		vertices[1] = new Vector3( 0.75f, -0.75f, 0);
		vertices[2] = new Vector3(-0.75f,  0.75f, 0);
		vertices[3] = new Vector3( 0.75f,  0.75f, 0);
		m_Mesh.vertices = vertices;

		int[] triangles = new int[6];
		triangles[0] = 0;
		triangles[1] = 2;
		triangles[2] = 1;
		triangles[3] = 2;
		triangles[4] = 3;
		triangles[5] = 1;
		m_Mesh.triangles = triangles;

		Vector3[] normals = new Vector3[4];
		normals[0] = -Vector3.forward;
		normals[1] = -Vector3.forward;
		normals[2] = -Vector3.forward;
		normals[3] = -Vector3.forward;
		m_Mesh.normals = normals;

		m_Uv = new Vector2[4];
		SetTimerCircule(3);
		m_Mesh.uv = m_Uv;
	}

	void LateUpdate()
	{
		if ( m_Updateing ) { m_Mesh.uv = m_Uv; }
		m_Updateing = false;
	}

	/// <summary>
	/// Shows the circle frame for imageIndex shields left (3 full, 0 empty).
	/// </summary>
	public void SetTimerCircule(int imageIndex)
	{
		float uvx = m_UVLen_x * imageIndex;

		m_Uv[0] = new Vector2(uvx, 0);
		m_Uv[1] = new Vector2(uvx + m_UVLen_x, 0);
		m_Uv[2] = new Vector2(uvx, m_UVLen_y);
		m_Uv[3] = new Vector2(uvx + m_UVLen_x, m_UVLen_y);
		m_Updateing = true;
	}
}
