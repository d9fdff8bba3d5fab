/*
 * Animates one 8-by-4 quad from a sprite sheet of horizontal strips. Start builds the mesh and
 * starts SpriteUpdate. Each tick, the coroutine writes the four UVs and raises m_Updateing, and
 * LateUpdate pushes them into the mesh once per frame. Every tenth tick a coin flip decides
 * whether the next stretch of ticks alternates between two strips or holds a third.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class palyLogoAnimation : MonoBehaviour{
	private Mesh m_Mesh;
	private MeshFilter m_MeshFilter;
	private MeshRenderer m_MeshRenderer;
	public Material SpriteSheet;
	public float FramesPerSecond;
	private MySprite m_MySprite;
	private Vector2[] m_Uv;
	private bool m_Updateing;
	
	/// <summary>
	/// The quad spans x 0..8 and y 0..4; its texture cell is the full width and a quarter of the
	/// height.
	/// </summary>
	private void Awake(){

		m_MySprite = new MySprite();
		
		m_MySprite.VertexW = 8;
		m_MySprite.VertexH = 4;
		m_MySprite.Vertex_x = 0;
		m_MySprite.Vertex_y = 0;
		m_MySprite.Vertex_z = 0;
		m_MySprite.UVx = 0;
		m_MySprite.UVy = 0;
		m_MySprite.UVLen_x = 1;
		m_MySprite.UVLen_y = 0.25f;
		
		m_Updateing = false;
	}
	
	private void Start() {
		// CreateMesh must run first, because the coroutine's first pass runs at once and writes
		// into m_Uv, which CreateMesh allocates.
		CreateMesh();
		StartCoroutine("SpriteUpdate");		
		
	}
	private void LateUpdate() {
		if(m_Updateing) {
			m_Mesh.uv = m_Uv;
		}
		
		m_Updateing = false;		
	} 

	private IEnumerator SpriteUpdate(){
		
		float dispalcement = 0;
		int body_count = 0;
		int skip_time = 0 ;
		// skip starts true, so the first nine ticks alternate before the first coin flip.
		bool skip = true;
		while(true){
			m_Updateing = true;
			skip_time ++ ;
			// skip_time runs 1..10, so a new coin flip happens every tenth tick.
			if(skip_time == 10)
			{
			skip = RandomBool();
			skip_time = 0;
			}	

			if(skip){
			// body_count alternates 0 and 1, giving v 0..0.25 and then 0.25..0.5.
			dispalcement = m_MySprite.UVLen_y * body_count;
			m_Uv[0] = new Vector2(0, dispalcement );
				m_Uv[1] = new Vector2( m_MySprite.UVLen_x,  dispalcement);
				m_Uv[2] = new Vector2(0 , m_MySprite.UVLen_y + dispalcement);
				m_Uv[3] = new Vector2( m_MySprite.UVLen_x,   m_MySprite.UVLen_y + dispalcement);
				
				body_count++;
				
				if(body_count == 2){
					body_count = 0; 
				}
			}else{
				// While skip is false, the quad holds the strip at v 0.5..0.75; body_count keeps
				// its value, so alternation resumes where it stopped.
				m_Uv[0] = new Vector2(0, 0.5f );
				m_Uv[1] = new Vector2( 1,  0.5f);
				m_Uv[2] = new Vector2(0 , 0.75f);
				m_Uv[3] = new Vector2( 1,   0.75f);
			}
			// 1/FramesPerSecond is a float division because FramesPerSecond is a float; e.g. 4
			// gives 0.25 s of scaled time.
			yield return new WaitForSeconds(1/FramesPerSecond);
		}
	}
	
	private void CreateMesh(){
		m_MeshFilter = (MeshFilter)GetComponent(typeof(MeshFilter));
		m_MeshRenderer = (MeshRenderer)GetComponent(typeof(MeshRenderer));
		m_MeshRenderer.renderer.material = SpriteSheet;

		m_Mesh = m_MeshFilter.mesh;

		Vector3[] vertices = new Vector3[4];
		int[] triangles = new int[6];
		Vector3[] normals = new Vector3[4];
		m_Uv = new Vector2[4];
		
		//sprite 名稱 相關seting欄位值
		vertices[0] = new Vector3(m_MySprite.Vertex_x , m_MySprite.Vertex_y, m_MySprite.Vertex_z);
		vertices[1] = new Vector3(m_MySprite.Vertex_x + m_MySprite.VertexW, m_MySprite.Vertex_y, m_MySprite.Vertex_z);
		vertices[2] = new Vector3(m_MySprite.Vertex_x, m_MySprite.Vertex_y + m_MySprite.VertexH, m_MySprite.Vertex_z);
		vertices[3] = new Vector3(m_MySprite.Vertex_x + m_MySprite.VertexW, m_MySprite.Vertex_y + m_MySprite.VertexH, m_MySprite.Vertex_z);
		
		triangles[0] = 0;
		triangles[1] = 2;
		triangles[2] = 1;
		triangles[3] = 2;
		triangles[4] = 3;
		triangles[5] = 1;
		
		normals[0] = -Vector3.forward;
		normals[1] = -Vector3.forward;
		normals[2] = -Vector3.forward;
		normals[3] = -Vector3.forward;
		
		//請對應圖示個圖景中的 “順逆時針”
		m_Uv[0] = new Vector2(m_MySprite.UVx, m_MySprite.UVy);
		m_Uv[1] = new Vector2(m_MySprite.UVx + m_MySprite.UVLen_x, m_MySprite.UVy);
		m_Uv[2] = new Vector2(m_MySprite.UVx, m_MySprite.UVy + m_MySprite.UVLen_y);
		m_Uv[3] = new Vector2(m_MySprite.UVx + m_MySprite.UVLen_x, m_MySprite.UVy + m_MySprite.UVLen_y);
		
		m_Mesh.vertices = vertices;
		m_Mesh.triangles = triangles;
		m_Mesh.normals = normals;
		m_Mesh.uv = m_Uv;  
		
	}

	private bool RandomBool(){


		// Random.value is in 0..1, so each result comes out about half the time.
		if(Random.value < 0.5){

			return true;

		}else{

			return false;

		}

	}
	
}
