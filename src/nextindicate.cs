/*
 * Draws three quads side by side in one mesh and highlights one by swapping its texture
 * coordinates. Awake lays out the quads and registers the static Instance. Start builds the mesh
 * and selects index 0. SetIndication rewrites the UV array, which LateUpdate pushes to the mesh
 * when flagged.
 */
using UnityEngine;

[RequireComponent( typeof(MeshFilter), typeof(MeshRenderer) )]
public class nextindicate : MonoBehaviour 
{
	Mesh m_Mesh;
	MeshFilter m_MeshFilter;
	MeshRenderer m_MeshRenderer;
	
	MySprite[] m_MySprite;
	
	Vector2[] m_Uv;

	/// <summary>
	/// Set by SetIndication and cleared each LateUpdate, so UVs are copied to the mesh at most once
	/// per frame and only after a change.
	/// </summary>
	bool m_Updateing = false;
	float m_block_0 = 0.0f;
	float m_block_1 = 0.0f;
	float m_block_2 = 0.0f;

	void Awake()
	{
		m_Instance = this;

		m_MySprite = new MySprite[3];
		m_MySprite[0] = new MySprite();
		m_MySprite[1] = new MySprite();
		m_MySprite[2] = new MySprite();

		m_MySprite[0].VertexW = 1.0f;
		m_MySprite[0].VertexH = 1.0f;
		m_MySprite[0].Vertex_x = 0.0f;
		m_MySprite[0].Vertex_y = 0.0f;
		m_MySprite[0].Vertex_z = 0.0f;
		m_MySprite[0].UVx = 0.0f;
		m_MySprite[0].UVy = 0.0f;
		m_MySprite[0].UVLen_x = 0.5f;
		m_MySprite[0].UVLen_y = 1.0f;

		m_MySprite[1].VertexW = 1.0f;
		m_MySprite[1].VertexH = 1.0f;
		// Quads are one unit wide and start 1.5 apart, leaving 0.5 between them.
		m_MySprite[1].Vertex_x = 1.5f;
		m_MySprite[1].Vertex_y = 0.0f;
		m_MySprite[1].Vertex_z = 0.0f;
		m_MySprite[1].UVx = 0.0f;
		m_MySprite[1].UVy = 0.0f;
		m_MySprite[1].UVLen_x = 0.5f;
		m_MySprite[1].UVLen_y = 1.0f;

		m_MySprite[2].VertexW = 1.0f;
		m_MySprite[2].VertexH = 1.0f;
		m_MySprite[2].Vertex_x = 3.0f;
		m_MySprite[2].Vertex_y = 0.0f;
		m_MySprite[2].Vertex_z = 0.0f;
		m_MySprite[2].UVx = 0.0f;
		m_MySprite[2].UVy = 0.0f;
		m_MySprite[2].UVLen_x = 0.5f;
		m_MySprite[2].UVLen_y = 1.0f;

		m_Updateing = false;

		ShowIndex(false);
	}

	void Start()
	{
		CreateMesh();
		// SetIndication needs m_Uv, which exists only after CreateMesh, so it must not be called
		// before this Start.
		SetIndication( 0 );

	}
	
	void LateUpdate()
	{
		if( m_Updateing )
		{
			// Edits to m_Uv reach the mesh only through this assignment.
			m_Mesh.uv = m_Uv;
		}
		
		m_Updateing = false;
	}	
	
	//-------------singleton--------[
	static nextindicate m_Instance = null;
	public static nextindicate Instance { get { return m_Instance; } }
	//--------------------------------]

	public Material SpriteSheet;
	public float FramesPerSecond;
	
	//--------------------------------------------------------------------------
	void CreateMesh()
	{
		m_MeshFilter = (MeshFilter)GetComponent(typeof(MeshFilter));
		m_MeshRenderer = (MeshRenderer)GetComponent(typeof(MeshRenderer));
		m_MeshRenderer.renderer.material = SpriteSheet;


		// Reading MeshFilter.mesh gives this object its own mesh instance, so a shared mesh asset
		// is left untouched.
		m_Mesh = m_MeshFilter.mesh;
		
		Vector3[] vertices = new Vector3[ m_MySprite.Length * 4 ];
				
		int[] triangles = new int[ m_MySprite.Length * 6 ];
		
		Vector3[] normals = new Vector3[ m_MySprite.Length * 4 ];

		m_Uv = new Vector2[ m_MySprite.Length * 4  ];
		
		for( int i = 0; i < m_MySprite.Length; i++ )
		{
			var s = m_MySprite[ i ];
		
			vertices[ i * 4 ] = new Vector3( s.Vertex_x , s.Vertex_y ,  s.Vertex_z );
			vertices[ i * 4 + 1] = new Vector3( s.Vertex_x + s.VertexW , s.Vertex_y , s.Vertex_z ) ;
			vertices[ i * 4 + 2] = new Vector3( s.Vertex_x , s.Vertex_y + s.VertexH , s.Vertex_z );
			vertices[ i * 4 + 3] = new Vector3( s.Vertex_x + s.VertexW , s.Vertex_y + s.VertexH , s.Vertex_z);
			
			// Corners are ordered bottom-left, bottom-right, top-left, top-right. Triangles
			// (0,2,1) and (2,3,1) wind clockwise seen from negative z, where the normals point.
			triangles[0 + 6 * i] = 0 + 4 * i;
			triangles[1 + 6 * i] = 2 + 4 * i;
			triangles[2 + 6 * i] = 1 + 4 * i;  
			
			triangles[3 + 6 * i] = 2 + 4 * i;  
			triangles[4 + 6 * i] = 3 + 4 * i; 
			triangles[5 + 6 * i] = 1 + 4 * i;  
			
			normals[i * 4]= -Vector3.forward;
			normals[i * 4 + 1] = -Vector3.forward;
			normals[i * 4 + 2]= -Vector3.forward;
			normals[i * 4 + 3] = -Vector3.forward;
			
			m_Uv[i * 4] = new Vector2( s.UVx , s.UVy );
			m_Uv[i * 4 + 1] = new Vector2( s.UVx + s.UVLen_x , s.UVy );
			m_Uv[i * 4 + 2] = new Vector2( s.UVx , s.UVy + s.UVLen_y );
			m_Uv[i * 4 + 3] = new Vector2( s.UVx + s.UVLen_x, s.UVy + s.UVLen_y );
		}
		
		m_Mesh.vertices = vertices;
		m_Mesh.triangles = triangles;
		m_Mesh.normals = normals;
		m_Mesh.uv = m_Uv;
	}//Fn: createMesh

	// --------
	public void ShowIndex(bool state)
	{
		if(state)
			this.transform.position = new Vector3(-102.0f, -5.5f, -2);
		
		else
			this.transform.position = new Vector3(-80.0f, -5.5f, -2);
	}

	//------------------------
	public void SetIndication( int index )
	{
		// The chosen quad samples the right half of the sheet (u offset 0.5) and the others the
		// left half. Any index other than 0 or 1 selects the third; index 1 gives u ranges 0–0.5,
		// 0.5–1, 0–0.5.
		m_Updateing = true;
		
		if( index == 0)
		{
			m_block_0 = 0.5f;
			m_block_1 = 0.0f;
			m_block_2 = 0.0f;
		}
		else if(index == 1)
		{
			m_block_0 = 0.0f;
			m_block_1 = 0.5f;
			m_block_2 = 0.0f;
		}
		else
		{
			m_block_0 = 0.0f;
			m_block_1 = 0.0f;
			m_block_2 = 0.5f;
		}
		
		// All three quads use quad 0's UV size, since they share it.
		m_Uv[0] = new Vector2( m_block_0 , 0.0f );
		m_Uv[1] = new Vector2( m_block_0 + m_MySprite[0].UVLen_x , 0.0f );
		m_Uv[2] = new Vector2( m_block_0 , m_MySprite[0].UVLen_y );
		m_Uv[3] = new Vector2( m_block_0 + m_MySprite[0].UVLen_x, m_MySprite[0].UVLen_y );
		
		m_Uv[4] = new Vector2( m_block_1 , 0.0f );
		m_Uv[5] = new Vector2( m_block_1 + m_MySprite[0].UVLen_x , 0.0f );
		m_Uv[6] = new Vector2( m_block_1 , m_MySprite[0].UVLen_y );
		m_Uv[7] = new Vector2( m_block_1 + m_MySprite[0].UVLen_x, m_MySprite[0].UVLen_y );
		
		m_Uv[8] = new Vector2( m_block_2 , 0.0f );
		m_Uv[9] = new Vector2( m_block_2 + m_MySprite[0].UVLen_x , 0.0f );
		m_Uv[10] = new Vector2( m_block_2 , m_MySprite[0].UVLen_y );
		m_Uv[11] = new Vector2( m_block_2 + m_MySprite[0].UVLen_x, m_MySprite[0].UVLen_y );
	}// SetIndication

}//Class
