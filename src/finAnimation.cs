/*
 * Plays a looping sprite-sheet animation on a mesh of three textured quads, using a cell layout
 * chosen by setAnimationID and a column chosen by setWorldID. Awake defines each quad's position
 * and texture cell and hides the renderer. Start builds the mesh, then starts the SpriteUpdate
 * coroutine. Each tick of that coroutine rewrites the shared m_Uv array and raises m_Updateing.
 * LateUpdate then copies the array into the mesh and clears the flag, so the mesh UVs change at
 * most once per frame.
 */
using UnityEngine;
using System.Collections;
using System;

[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class finAnimation : MonoBehaviour{

	/// <summary>
	/// Set in Awake, so GetInstance returns null before any instance has awakened; if several
	/// exist, the one that awoke last is returned.
	/// </summary>
	private static finAnimation m_Instance;
	public static finAnimation GetInstance{
		get{
			return m_Instance;
		}
	}

	private Mesh m_Mesh;
	private MeshFilter m_MeshFilter;
	private MeshRenderer m_MeshRenderer;
	public Material SpriteSheet;
	public float FramesPerSecond;
	private MySprite[] m_MySprite;
	private Vector2[] m_Uv;
	private bool m_Updateing;
	private int m_AnimationID;
	private int WorldID;

	private finAnimation(){
	}

	private void Awake(){

		m_Instance = this;
		WorldID = 0;
		// The quads stay invisible until setAnimationID turns the renderer on.
		renderer.enabled = false;
		// Any value other than 0 or 1, including this -1, makes SpriteUpdate show the fixed cells
		// in its final branch.
		m_AnimationID = -1;
		//動畫類型 0=開場畫面 1=過關 
		// 開場畫面 第一格5*5 四佛+一樹養
		// 	第二格1*1蘭佛
		// 第三格2*2 食佛+貪佛
		//過關畫面 第一格5*5 blank 五洲
		// 	第二格1*1 蘭佛
		// 第三格2*2 太極
		m_MySprite = new MySprite[3];
		
		m_MySprite[0] = new MySprite();
		m_MySprite[1] = new MySprite();
		m_MySprite[2] = new MySprite();

		// Traced geometry: quad 0 covers -2.5..2.5 on both axes, quad 1 covers x 0.5..1.5 and y
		// -2.5..-1.5, and quad 2 covers -0.5..1.5 on both axes; the UVLen values are each quad's
		// cell size in texture space.
		m_MySprite[0].VertexW = 5;
		m_MySprite[0].VertexH = 5;
		m_MySprite[0].Vertex_x = -2.5f;
		m_MySprite[0].Vertex_y = -2.5f;
		m_MySprite[0].Vertex_z = 0;
		m_MySprite[0].UVx = 0;
		m_MySprite[0].UVy = 0;
		m_MySprite[0].UVLen_x = 0.25f;
		m_MySprite[0].UVLen_y = 0.25f;
		
		m_MySprite[1].VertexW = 1;
		m_MySprite[1].VertexH = 1;
		m_MySprite[1].Vertex_x = 0.5f;
		m_MySprite[1].Vertex_y = -2.5f;
		m_MySprite[1].Vertex_z = 0;
		m_MySprite[1].UVx = 0.75f;
		m_MySprite[1].UVy = 0;
		m_MySprite[1].UVLen_x = 0.05f;
		m_MySprite[1].UVLen_y = 0.05f;
		
		m_MySprite[2].VertexW = 2;
		m_MySprite[2].VertexH = 2;
		m_MySprite[2].Vertex_x = -0.5f;
		m_MySprite[2].Vertex_y = -0.5f;
		m_MySprite[2].Vertex_z = 0;
		m_MySprite[2].UVx = 0.8f;
		m_MySprite[2].UVy = 0;
		m_MySprite[2].UVLen_x = 0.1f;
		m_MySprite[2].UVLen_y = 0.1f;
		m_Updateing = false;
	}
	
	private void Start() {
		// CreateMesh must come first: StartCoroutine runs SpriteUpdate up to its first yield at
		// once, and that code writes into m_Uv, which CreateMesh allocates.
		CreateMesh();
		StartCoroutine("SpriteUpdate");		
		
	}

	private void LateUpdate() {
		// The flag is raised only on coroutine ticks, so frames between ticks leave the mesh UVs
		// untouched.
		if(m_Updateing) {
			m_Mesh.uv = m_Uv;
		}
		
		m_Updateing = false;		
	} 

	private IEnumerator SpriteUpdate(){
		// These counters live for the whole coroutine and are not reset when the animation ID
		// changes; eye_Count is shared by modes 0 and 1.
		int body_count = 0;
		int jump_count = 0;
		int eye_Count = 0 ;
		float dispalcement = 0;
		float tom_dispalcement = 0;
		float tom_2_dispalcement = 0;
		while(true){
			m_Updateing = true;

			if(m_AnimationID == 0){
				eye_Count ++ ;
				// eye_Count runs 1..10 and resets on the tenth tick, so a new random offset is
				// picked every tenth frame; Random.Range(0,2) on ints yields 0 or 1, giving an
				// offset of 0 or 0.25.
				if(eye_Count > 9){
				tom_2_dispalcement = UnityEngine.Random.Range(0,2)*m_MySprite[0].UVLen_x;
					eye_Count=0;
				}

				// jump_count alternates 0 and 1, so u starts at 0 or 0.5, plus the random 0 or
				// 0.25; e.g. jump 1 with offset 0.25 gives u 0.75..1.0 and v 0.75..1.0.
				dispalcement = m_MySprite[0].UVLen_x * 2 * jump_count + tom_2_dispalcement;
				m_Uv[0] = new Vector2(dispalcement , 0.75f );
				m_Uv[1] = new Vector2(dispalcement + m_MySprite[0].UVLen_x,   0.75f);
				m_Uv[2] = new Vector2(dispalcement, m_MySprite[0].UVLen_y + 0.75f);
				m_Uv[3] = new Vector2(dispalcement + m_MySprite[0].UVLen_x, m_MySprite[0].UVLen_y+0.75f);
				jump_count ++;
				
				if(jump_count == 2){
					jump_count = 0; 
				}
				


				// In mode 0, quads 1 and 2 both show the same fixed 0.05-wide cell at (0.75, 0.3).
				m_Uv[4] = new Vector2 (0.75f, 0.3f );
				m_Uv[5] = new Vector2 (0.75f + m_MySprite[1].UVLen_x,  0.3f);
				m_Uv[6] = new Vector2 (0.75f, m_MySprite[1].UVLen_y + 0.3f );
				m_Uv[7] = new Vector2 (0.75f + m_MySprite[1].UVLen_x, m_MySprite[1].UVLen_y + 0.3f);
				
				m_Uv[8] = new Vector2 (0.75f, 0.3f );
				m_Uv[9] = new Vector2 (0.75f + m_MySprite[1].UVLen_x,  0.3f);
				m_Uv[10] = new Vector2 (0.75f, m_MySprite[1].UVLen_y  + 0.3f);
				m_Uv[11] = new Vector2 (0.75f + m_MySprite[1].UVLen_x, m_MySprite[1].UVLen_y + 0.3f);

			}else if(m_AnimationID == 1){
			
				// body_count cycles 0, 1, 2, so v starts at 0, 0.25 or 0.5; WorldID shifts the
				// column by 0.25, e.g. WorldID 2 gives u 0.5..0.75.
				dispalcement = m_MySprite[0].UVy + m_MySprite[0].UVLen_y * body_count;
				m_Uv[0] = new Vector2(m_MySprite[0].UVx + 0.25f*WorldID , dispalcement );
				m_Uv[1] = new Vector2(m_MySprite[0].UVx + m_MySprite[0].UVLen_x+ 0.25f*WorldID,   dispalcement);
				m_Uv[2] = new Vector2(m_MySprite[0].UVx + 0.25f*WorldID, m_MySprite[0].UVLen_y + dispalcement);
				m_Uv[3] = new Vector2(m_MySprite[0].UVx + m_MySprite[0].UVLen_x + 0.25f*WorldID, m_MySprite[0].UVLen_y + dispalcement);
				body_count++;
				
				if(body_count == 3){
					body_count = 0; 
				}
				
				// Quad 1 picks one of three rows at random every tick: v = 0, 0.05 or 0.1, with u
				// 0.75..0.8.
				dispalcement = m_MySprite[1].UVy + m_MySprite[1].UVLen_y *UnityEngine.Random.Range(0,3) ;
				m_Uv[4] = new Vector2 (m_MySprite[1].UVx, dispalcement );
				m_Uv[5] = new Vector2 (m_MySprite[1].UVx + m_MySprite[1].UVLen_x,  dispalcement);
				m_Uv[6] = new Vector2 (m_MySprite[1].UVx,  m_MySprite[1].UVLen_y + dispalcement );
				m_Uv[7] = new Vector2 (m_MySprite[1].UVx + m_MySprite[1].UVLen_x, m_MySprite[1].UVLen_y + dispalcement);

				eye_Count ++ ;
				// Quad 2 changes row only every tenth tick; until the first change,
				// tom_dispalcement stays 0, so it shows the row at v 0.
				if(eye_Count > 9){
					tom_dispalcement = m_MySprite[2].UVy + m_MySprite[2].UVLen_y *UnityEngine.Random.Range(0,3);
					eye_Count=0;
				}

				m_Uv[8] = new Vector2 (m_MySprite[2].UVx, tom_dispalcement );
				m_Uv[9] = new Vector2 (m_MySprite[2].UVx + m_MySprite[2].UVLen_x, tom_dispalcement);
				m_Uv[10] = new Vector2 (m_MySprite[2].UVx, m_MySprite[2].UVLen_y + tom_dispalcement );
				m_Uv[11] = new Vector2 (m_MySprite[2].UVx + m_MySprite[2].UVLen_x, m_MySprite[2].UVLen_y + tom_dispalcement);


			}else{
				// Quad 0 shows a fixed 0.25 cell at (0.75, 0.5), and quads 1 and 2 show the same
				// fixed cell as in mode 0.
				m_Uv[0] = new Vector2(0.75f , 0.5f );
				m_Uv[1] = new Vector2(0.75f + m_MySprite[0].UVLen_x,   0.5f);
				m_Uv[2] = new Vector2(0.75f , m_MySprite[0].UVLen_y + 0.5f);
				m_Uv[3] = new Vector2(0.75f + m_MySprite[0].UVLen_x, m_MySprite[0].UVLen_y + 0.50f);

				m_Uv[4] = new Vector2 (0.75f, 0.3f );
				m_Uv[5] = new Vector2 (0.75f + m_MySprite[1].UVLen_x,  0.3f);
				m_Uv[6] = new Vector2 (0.75f, m_MySprite[1].UVLen_y + 0.3f );
				m_Uv[7] = new Vector2 (0.75f + m_MySprite[1].UVLen_x, m_MySprite[1].UVLen_y + 0.3f);
				
				m_Uv[8] = new Vector2 (0.75f, 0.3f );
				m_Uv[9] = new Vector2 (0.75f + m_MySprite[1].UVLen_x,  0.3f);
				m_Uv[10] = new Vector2 (0.75f, m_MySprite[1].UVLen_y  + 0.3f);
				m_Uv[11] = new Vector2 (0.75f + m_MySprite[1].UVLen_x, m_MySprite[1].UVLen_y + 0.3f);
			}
			// This uses scaled time, so the animation stalls while Time.timeScale is 0.
			yield return new WaitForSeconds(1/FramesPerSecond);
		}
	}
	
	/// <summary>
	/// Builds one quad per MySprite entry; each quad owns four consecutive vertices and six
	/// consecutive triangle indices, so quad i uses vertices 4i..4i+3.
	/// </summary>
	private void CreateMesh(){
		m_MeshFilter = (MeshFilter)GetComponent(typeof(MeshFilter));
		m_MeshRenderer = (MeshRenderer)GetComponent(typeof(MeshRenderer));
		m_MeshRenderer.renderer.material = SpriteSheet;

		m_Mesh = m_MeshFilter.mesh;

		Vector3[] vertices = new Vector3[m_MySprite.Length * 4];
		int[] triangles = new int[m_MySprite.Length * 6];
		Vector3[] normals = new Vector3[m_MySprite.Length * 4];
		m_Uv = new Vector2[m_MySprite.Length * 4];
		for(int i=0; i < m_MySprite.Length; i++)  {  
			MySprite mySprite = m_MySprite[i];

		//sprite 名稱 相關seting欄位值
			vertices[i * 4 + 0] = new Vector3(mySprite.Vertex_x, mySprite.Vertex_y, mySprite.Vertex_z);
			vertices[i * 4 + 1] = new Vector3(mySprite.Vertex_x + mySprite.VertexW, mySprite.Vertex_y, mySprite.Vertex_z);
			vertices[i * 4 + 2] = new Vector3(mySprite.Vertex_x, mySprite.Vertex_y + mySprite.VertexH, mySprite.Vertex_z);
			vertices[i * 4 + 3] = new Vector3(mySprite.Vertex_x + mySprite.VertexW, mySprite.Vertex_y + mySprite.VertexH, mySprite.Vertex_z);

			// Vertices are ordered bottom-left, bottom-right, top-left, top-right, and both
			// triangles wind clockwise as seen looking along +z, which is the face Unity renders,
			// matching the -z normals.
			triangles[0 + 6 * i] = 0 + 4 * i;
			triangles[1 + 6 * i] = 2 + 4 * i;
			triangles[2 + 6 * i] = 1 + 4 * i;
			triangles[3 + 6 * i] = 2 + 4 * i;
			triangles[4 + 6 * i] = 3 + 4 * i;
			triangles[5 + 6 * i] = 1 + 4 * i;
			
			normals[i * 4 + 0] = -Vector3.forward;
			normals[i * 4 + 1] = -Vector3.forward;
			normals[i * 4 + 2] = -Vector3.forward;
			normals[i * 4 + 3] = -Vector3.forward;
			
			//請對應圖示個圖景中的 “順逆時針”
			m_Uv[i * 4 + 0] = new Vector2(mySprite.UVx, mySprite.UVy);
			m_Uv[i * 4 + 1] = new Vector2(mySprite.UVx + mySprite.UVLen_x, mySprite.UVy);
			m_Uv[i * 4 + 2] = new Vector2(mySprite.UVx, mySprite.UVy + mySprite.UVLen_y);
			m_Uv[i * 4 + 3] = new Vector2(mySprite.UVx + mySprite.UVLen_x, mySprite.UVy + mySprite.UVLen_y);
		}   
		
		// Vertices are assigned before triangles because Unity rejects triangle indices that
		// exceed the current vertex count.
		m_Mesh.vertices = vertices;
		m_Mesh.triangles = triangles;
		m_Mesh.normals = normals;
		m_Mesh.uv = m_Uv;  

	}

	/// <summary>
	/// Also makes the renderer visible. The new layout appears on the next coroutine tick.
	/// </summary>
	public void setAnimationID(int Id){
		m_AnimationID = Id;
		renderer.enabled = true;
	}
	
	/// <summary>
	/// Read on every mode 1 tick, so a change moves the quad 0 column on the next frame; each step
	/// adds 0.25 to u, e.g. ID 3 gives u 0.75..1.0.
	/// </summary>
	public void setWorldID(int Id){
		WorldID = Id;
	}
	
}
