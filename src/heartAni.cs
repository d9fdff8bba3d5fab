/*
 * Shows a two-frame sprite on one quad that temporarily replaces the parent object's own
 * rendering. StartUp must be called first: it builds the mesh, hides this quad and caches the
 * parent. After that, activateAnimation(true) swaps visibility and starts the SpriteUpdate
 * coroutine, and activateAnimation(false) swaps back and stops it. The coroutine writes m_Uv and
 * raises m_Updateing, and LateUpdate pushes the UVs into the mesh once per frame.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class heartAni : MonoBehaviour{
	private Mesh m_Mesh;
	private MeshFilter m_MeshFilter;
	private MeshRenderer m_MeshRenderer;
	public Material SpriteSheet;
	private MySprite[] m_MySprite;
	private Vector2[] m_Uv;
	private bool m_Updateing;
	GameObject parentObj;
	/// <summary>
	/// The quad spans x 0..1 and y -1..0; its texture cell is the full width and half the height.
	/// </summary>
	private void Awake(){

		m_MySprite = new MySprite[1];
		
		m_MySprite[0] = new MySprite();

		m_MySprite[0].VertexW = 1;
		m_MySprite[0].VertexH = 1;
		m_MySprite[0].Vertex_x = 0f;
		m_MySprite[0].Vertex_y = -1f;
		m_MySprite[0].Vertex_z = 0;
		m_MySprite[0].UVx = 0;
		m_MySprite[0].UVy = 0;
		m_MySprite[0].UVLen_x = 1f;
		m_MySprite[0].UVLen_y = 0.5f;
		
		m_Updateing = false;
	}

	/// <summary>
	/// Needs a parent transform, and must run before activateAnimation, which uses both parentObj
	/// and the mesh built here.
	/// </summary>
	public void StartUp(){
		CreateMesh();
		renderer.enabled = false;
		parentObj = transform.parent.gameObject;
	}

	/// <summary>
	/// Showing this quad hides the parent renderer and hiding it shows the parent again, so exactly
	/// one of the two is visible after each call.
	/// </summary>
	public void activateAnimation(bool state){
		if(state){
			renderer.enabled = true;
			parentObj.renderer.enabled = false;
			// Each start runs a new coroutine, so the cycle always restarts on the first frame.
			StartCoroutine("SpriteUpdate");		
		}else{
			renderer.enabled = false;
			parentObj.renderer.enabled = true;
			StopCoroutine("SpriteUpdate");
		}

	}
	
	private void LateUpdate() {
		// The flag is only raised by the coroutine, so the mesh UVs change only on animation
		// ticks.
		if(m_Updateing) {
			m_Mesh.uv = m_Uv;
		}
		
		m_Updateing = false;		
	} 
	
	private IEnumerator SpriteUpdate(){
		float dispalcement = 0;
		int body_count = 0;

		while(true){
			m_Updateing = true;
			 // body_count alternates 0 and 1, so v covers 0..0.5 and then 0.5..1.0.
			 dispalcement = m_MySprite[0].UVLen_y * body_count;
			m_Uv[0] = new Vector2(0, dispalcement );
				m_Uv[1] = new Vector2( m_MySprite[0].UVLen_x,  dispalcement);
				m_Uv[2] = new Vector2(0 , m_MySprite[0].UVLen_y + dispalcement);
				m_Uv[3] = new Vector2( m_MySprite[0].UVLen_x,   m_MySprite[0].UVLen_y + dispalcement);
				
				body_count++;
				
				if(body_count == 2){
					body_count = 0; 
				}

			// The wait uses scaled time, so frames stop advancing while Time.timeScale is 0.
			yield return new WaitForSeconds(0.3f);
		}
	}
	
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
		
		m_Mesh.vertices = vertices;
		m_Mesh.triangles = triangles;
		m_Mesh.normals = normals;
		m_Mesh.uv = m_Uv;  
		
	}

	
}
