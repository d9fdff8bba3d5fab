using UnityEngine;
using System.Collections;

/// <summary>
/// A short sprite effect with its sound (egg splash or explosion, fox hitting a wall,
/// hen laying nothing, wicked laugh). Pooled in GameController.SFXQueue.
/// </summary>
[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer), typeof(AudioSource))]
public class SFX : MonoBehaviour
{
	public Material SpriteSheet;

	private GameController m_GameContRef;
	private Transform m_Transform;

	private Mesh m_Mesh;
	private MeshFilter m_MeshFilter;
	private MeshRenderer m_MeshRenderer;
	private Vector2[] m_Uv;
	private bool m_Updateing;

	// sprite sheet: one effect a row, m_FrameLimit frames a row
	//   rows 0 - 4  : egg of that tag caught by the fox
	//   rows 5 - 9  : egg of that tag reaching the ground
	//   rows 10 - 14: sfx tag 0 fox hits a wall, 1 hen lays nothing, 2 - 4 wicked laugh of that world
	private const float m_UVLen_x = 0.25f;
	private const float m_UVLen_y = 0.0625f;
	private const int m_FrameLimit = 4;
	private const float m_FramesPerSecond = 8.0f;
	private const float m_Zpos = -5.0f;
	private float m_UVy;

	void Awake()
	{
		m_GameContRef = GameController.GetInstance;
		m_Transform = transform;

		m_MeshFilter = (MeshFilter)GetComponent(typeof(MeshFilter));
		m_MeshRenderer = (MeshRenderer)GetComponent(typeof(MeshRenderer));
		m_MeshRenderer.renderer.material = SpriteSheet;
		m_Mesh = m_MeshFilter.mesh;

		Vector3[] vertices = new Vector3[4];
		vertices[0] = new Vector3(-1.0f, -1.0f, 0);
		vertices[1] = new Vector3( 1.0f, -1.0f, 0);
		vertices[2] = new Vector3(-1.0f,  1.0f, 0);
		vertices[3] = new Vector3( 1.0f,  1.0f, 0);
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
	}

	void LateUpdate()
	{
		if ( m_Updateing ) { m_Mesh.uv = m_Uv; }
		m_Updateing = false;
	}

	/// <summary>
	/// Effect of an egg of that tag at x: on the ground line when isGround, else where the fox caught it.
	/// </summary>
	public void ApplyEffect(float x, int eggTag, bool isGround)
	{
		if ( isGround )
		{
			float groundY = GameObject.FindWithTag("Ground").transform.position.y;
			ShowEffect(new Vector3(x, groundY + 0.5f, m_Zpos), 5 + eggTag);
		}
		else
		{
			ShowEffect(new Vector3(x, Fox.Instance.transform.position.y + 0.5f, m_Zpos), eggTag);
		}
	}

	/// <summary>
	/// Effect sfxTag at (x, y): 0 fox hits a wall, 1 hen lays nothing, 2 - 4 wicked laugh of that world.
	/// </summary>
	public void ApplyEffect(float x, float y, int sfxTag)
	{
		ShowEffect(new Vector3(x, y, m_Zpos), 10 + sfxTag);
	}

	void ShowEffect(Vector3 position, int row)
	{
		m_Transform.position = position;
		m_UVy = m_UVLen_y * row;
		renderer.enabled = true;

		if ( m_GameContRef.EffectSoundOn == 0 ) { audio.Play(); }

		StartCoroutine("SpriteUpdate");
	}

	IEnumerator SpriteUpdate()
	{
		for ( int frames = 0; frames < m_FrameLimit; frames++ )
		{
			m_Updateing = true;

			float fx_displacement = m_UVLen_x * frames;
			m_Uv[0] = new Vector2(fx_displacement, m_UVy);
			m_Uv[1] = new Vector2(fx_displacement + m_UVLen_x, m_UVy);
			m_Uv[2] = new Vector2(fx_displacement, m_UVy + m_UVLen_y);
			m_Uv[3] = new Vector2(fx_displacement + m_UVLen_x, m_UVy + m_UVLen_y);

			yield return new WaitForSeconds(1.0f / m_FramesPerSecond);
		}

		// hide and go back to the pool
		renderer.enabled = false;
		m_Transform.position = m_GameContRef.EggDefaultPosition;
		m_GameContRef.SFXQueue.Enqueue(this);
	}
}
