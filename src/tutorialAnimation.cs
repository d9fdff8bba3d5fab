using UnityEngine;

/// <summary>
/// The tutorial cards: -1 the opening card, 0 - 4 the egg of that tag, 5 the closing card.
/// </summary>
[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class tutorialAnimation : MonoBehaviour
{
	public Material SpriteSheet;

	private Mesh m_Mesh;
	private MeshFilter m_MeshFilter;
	private MeshRenderer m_MeshRenderer;
	private Vector2[] m_Uv;
	private bool m_Updateing;

	// sprite sheet: 2 x 4 cards, card (id + 1) from the bottom left, row by row
	private const float m_UVLen_x = 0.5f;
	private const float m_UVLen_y = 0.25f;

	void Awake()
	{
		m_MeshFilter = (MeshFilter)GetComponent(typeof(MeshFilter));
		m_MeshRenderer = (MeshRenderer)GetComponent(typeof(MeshRenderer));
		m_MeshRenderer.renderer.material = SpriteSheet;
		m_Mesh = m_MeshFilter.mesh;

		Vector3[] vertices = new Vector3[4];
		vertices[0] = new Vector3(-4.0f, -2.0f, 0);
		vertices[1] = new Vector3( 4.0f, -2.0f, 0);
		vertices[2] = new Vector3(-4.0f,  2.0f, 0);
		vertices[3] = new Vector3( 4.0f,  2.0f, 0);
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
		m_Uv[0] = new Vector2(0, 0);
		m_Uv[1] = new Vector2(m_UVLen_x, 0);
		m_Uv[2] = new Vector2(0, m_UVLen_y);
		m_Uv[3] = new Vector2(m_UVLen_x, m_UVLen_y);
		m_Mesh.uv = m_Uv;

		m_Updateing = false;

		transform.position = new Vector3(0, 0, 1);
		renderer.enabled = false;
	}

	void LateUpdate()
	{
		if ( m_Updateing ) { m_Mesh.uv = m_Uv; }
		m_Updateing = false;
	}

	/// <summary>
	/// Shows the card for id: -1 opening, 0 - 4 egg of that tag, 5 closing.
	/// </summary>
	public void SetAnimation(int id)
	{
		int card = id + 1;
		float uvx = m_UVLen_x * (card % 2);
		float uvy = m_UVLen_y * (card / 2);

		m_Uv[0] = new Vector2(uvx, uvy);
		m_Uv[1] = new Vector2(uvx + m_UVLen_x, uvy);
		m_Uv[2] = new Vector2(uvx, uvy + m_UVLen_y);
		m_Uv[3] = new Vector2(uvx + m_UVLen_x, uvy + m_UVLen_y);
		m_Updateing = true;

		renderer.enabled = true;
	}
}
