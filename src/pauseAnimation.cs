/*
 * Shows a resume countdown on a small quad and restarts game time when it ends. PauseGame freezes
 * time and parks the quad at x=20. ResumeGame, or the application regaining focus, brings it to
 * x=0 while time stays frozen. Update then uses unscaled real time to step the texture cell once a
 * second and play a sound each step. On the third step it resets everything and sets
 * Time.timeScale back to 1. UV changes reach the mesh only when LateUpdate sees m_Updateing.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer),typeof(AudioSource))]
public class pauseAnimation : MonoBehaviour {
	public Material SpriteSheet;
	private GameController m_GameContRef;
	private bool m_resume;
	private float m_StartTime;
	private int m_count;
	
	private Mesh m_Mesh;
	private MeshFilter m_MeshFilter;
	private MeshRenderer m_MeshRenderer;
	private Vector2[] m_Uv;
	private bool m_Updateing;
	private float m_UVx;
	private float m_UVy;
	private float m_UV_Len;
	
	/// <summary>
	/// The mesh is built here rather than in Start, so m_Uv exists before any PauseGame or
	/// ResumeGame call.
	/// </summary>
	private void Awake(){
		m_MeshFilter = (MeshFilter)GetComponent(typeof(MeshFilter));
		m_MeshRenderer = (MeshRenderer)GetComponent(typeof(MeshRenderer));
		m_MeshRenderer.renderer.material = SpriteSheet;
		m_Mesh = m_MeshFilter.mesh;
		
		Vector3[] vertices = new Vector3[4];
		
		vertices[0] = new Vector3(-0.5f, -0.5f, 0);
		vertices[1] = new Vector3( 0.5f, -0.5f, 0);
		vertices[2] = new Vector3(-0.5f,  0.5f, 0);
		vertices[3] = new Vector3( 0.5f,  0.5f, 0);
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

		
		// Base cell: u 216/256..252/256 and v 76/256..112/256; later frames are the same-sized
		// cells stacked directly above it.
		m_UVx = 216f/256f; 
		m_UVy = 76f/256f; 
		m_UV_Len = 36f/256f;
		
		m_Uv = new Vector2[4];
		m_Uv[0] = new Vector2(m_UVx, m_UVy);
		m_Uv[1] = new Vector2( m_UVx + m_UV_Len,  m_UVy);
		m_Uv[2] = new Vector2( m_UVx,  m_UVy + m_UV_Len);
		m_Uv[3] = new Vector2( m_UVx + m_UV_Len,  m_UVy + m_UV_Len);
		
		m_Mesh.uv = m_Uv;
		
		m_Updateing = false;	
	} 
	
	private void Start() {		
		m_GameContRef = GameController.GetInstance;
		m_resume = false;
		m_StartTime = 0;
		m_count = 1;		
	}
	
	private void Update(){
		if(m_resume){			
			// Time.realtimeSinceStartup keeps advancing while timeScale is 0, so the countdown
			// runs even though game time is frozen.
			if(Time.realtimeSinceStartup - m_StartTime > 1){
				
				// m_count 1 gives v from 112/256 and 2 gives v from 148/256; each step also plays
				// the audio clip and restarts the one-second timer.
				float dispalcement = m_UVy + m_UV_Len * m_count;
				m_Uv[0] = new Vector2(m_UVx, dispalcement );
				m_Uv[1] = new Vector2( m_UVx + m_UV_Len,  dispalcement);
				m_Uv[2] = new Vector2( m_UVx,  dispalcement + m_UV_Len);
				m_Uv[3] = new Vector2( m_UVx + m_UV_Len,  dispalcement + m_UV_Len);
				m_count ++;
				audio.Play();
				m_StartTime = Time.realtimeSinceStartup;
				m_Updateing = true;
				
				// On the third step the base cell overwrites the new one before LateUpdate, so the
				// player sees the base cell, two more cells, and then the quad moving back to x=20
				// as time resumes.
				if(m_count == 4){					
					m_count = 1; 
					m_resume = false;
					transform.position =  new Vector3(20f,0,4f);
					m_Uv[0] = new Vector2(m_UVx, m_UVy );
					m_Uv[1] = new Vector2( m_UVx + m_UV_Len,  m_UVy);
					m_Uv[2] = new Vector2( m_UVx,  m_UVy + m_UV_Len);
					m_Uv[3] = new Vector2( m_UVx + m_UV_Len,  m_UVy + m_UV_Len);
					Time.timeScale = 1;
				}
			}
		}
	}
	
	private void LateUpdate() {		
		if(m_Updateing) {
			m_Mesh.uv = m_Uv;
		}			
		m_Updateing = false;		
	} 
	
	/// <summary>
	/// Ignored while the player paused the game, leaving that pause to PauseGame and ResumeGame.
	/// </summary>
	private void OnApplicationPause(bool pauseStatus){
		if(m_GameContRef.IsGamePausedByPlayer){
			return ;
		}
		if(pauseStatus){			
			// Losing focus resets the countdown and parks the quad; the reset UVs are pushed on
			// the next frame that raises m_Updateing.
			m_resume = false;
			transform.position = new Vector3(20,0,4);
			m_count = 1;
			
			m_Uv[0] = new Vector2(m_UVx, m_UVy );
			m_Uv[1] = new Vector2( m_UVx + m_UV_Len,  m_UVy);
			m_Uv[2] = new Vector2( m_UVx,  m_UVy + m_UV_Len);
			m_Uv[3] = new Vector2( m_UVx + m_UV_Len,  m_UVy + m_UV_Len);
		}else{
			m_Updateing = true;
			m_resume = true;
			// Regaining focus starts the same frozen-time countdown as ResumeGame, but leaves the
			// sleep timeout unchanged.
			Time.timeScale = 0F;
			transform.position = new Vector3(0,0,4f);
			m_StartTime = Time.realtimeSinceStartup;
		}
	}
	
	/// <summary>
	/// Also returns screen sleep to the system setting; the UV reset is not pushed to the mesh
	/// until a later frame raises m_Updateing.
	/// </summary>
	public void PauseGame(){
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		Time.timeScale = 0f;
		m_resume = false;
		transform.position = new Vector3(20,0,4);
		m_count = 1;
		m_Uv[0] = new Vector2(m_UVx, m_UVy );
		m_Uv[1] = new Vector2( m_UVx + m_UV_Len,  m_UVy);
		m_Uv[2] = new Vector2( m_UVx,  m_UVy + m_UV_Len);
		m_Uv[3] = new Vector2( m_UVx + m_UV_Len,  m_UVy + m_UV_Len);
	}
	
	/// <summary>
	/// Time stays frozen here; only the countdown in Update sets timeScale back to 1. m_Updateing
	/// makes LateUpdate show the base cell at once.
	/// </summary>
	public void ResumeGame(){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		m_Updateing = true;
		m_resume = true;
		Time.timeScale = 0F;
		transform.position = new Vector3(0,0,4f);
		m_StartTime = Time.realtimeSinceStartup;
	}
}
