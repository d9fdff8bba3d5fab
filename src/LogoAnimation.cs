/*
 * Draws a logo as a single 5×5 quad that shows the whole texture and fades it in, holds it, then
 * quickly fades it out. The timing uses real time since the application started, so it ignores the
 * time scale and is not measured from scene load.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]

public class LogoAnimation : MonoBehaviour {
	
	public Material SpriteSheet;
	
	float m_TempTimer;
	
	Color m_TempColor;
	
	public LogoAnimation()
	{
		
	}
	
	void Awake () 
	{
		// Mesh Part ...
		MeshFilter meshFilter = (MeshFilter)GetComponent(typeof(MeshFilter));
		MeshRenderer meshRenderer = (MeshRenderer)GetComponent(typeof(MeshRenderer));
		meshRenderer.renderer.material = SpriteSheet;
		
		Mesh mesh = meshFilter.mesh;
		
		Vector3[] Vertices = new Vector3[4];
		
		Vertices[0] = new Vector3(-2.5f, -2.5f, 0.0f);
		Vertices[1] = new Vector3( 2.5f, -2.5f, 0.0f);
		Vertices[2] = new Vector3(-2.5f,  2.5f, 0.0f);
		Vertices[3] = new Vector3( 2.5f,  2.5f, 0.0f);
		
		mesh.vertices = Vertices;
		
		int[] Triangles = new int[6];
		
		Triangles[0] = 0;
		Triangles[1] = 2;
		Triangles[2] = 1;
		Triangles[3] = 2;
		Triangles[4] = 3;
		Triangles[5] = 1;
		
		mesh.triangles = Triangles;
		
		Vector3[] Normals = new Vector3[4];
		
		Normals[0] = -Vector3.forward;
		Normals[1] = -Vector3.forward;
		Normals[2] = -Vector3.forward;
		Normals[3] = -Vector3.forward;
		
		mesh.normals = Normals;
		
		Vector2[] Uv = new Vector2[4];
		Uv[0] = new Vector2(0.0f, 0.0f);
		Uv[1] = new Vector2(1.0f, 0.0f);
		Uv[2] = new Vector2(0.0f, 1.0f);
		Uv[3] = new Vector2(1.0f, 1.0f);
		
		mesh.uv = Uv;
		
		// The alpha is taken from a copy of the material color and written back each frame, so the
		// RGB values stay unchanged.
		m_TempColor = SpriteSheet.color;
		
	}
	
	void Update () {
	
		m_TempTimer = Time.realtimeSinceStartup;
		
		if( m_TempTimer < 0.5f )
		{
			// The alpha rises from 0 to 1 over the first half second.
			m_TempColor.a = m_TempTimer * 2.0f;
		}
		else if( m_TempTimer < 1.9) // It Stays For some more time
		{
			m_TempColor.a = 1.0f;
		}
		else
		{
			// The alpha falls from 1 at 1.9 s to 0 at 2.0 s, and keeps dropping below zero after
			// that.
			m_TempColor.a = (2.0f - m_TempTimer)* 10.0f;
		}
		
		gameObject.renderer.material.color = m_TempColor;
	}	
}
