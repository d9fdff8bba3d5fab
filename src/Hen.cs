/*
 * Animates a hen drawn as five textured quads packed into one mesh, drifting left and right across
 * the screen on a wavy path and, on request, playing a short drop animation that releases an egg
 * or a plain effect. Awake picks per-scene tuning and sprite layouts by loaded level, then builds
 * the mesh and starts a coroutine that rewrites the shared UV array at FramesPerSecond. LateUpdate
 * copies that array into the mesh only when the coroutine has marked it changed. LayAnEgg moves
 * the state to Dropping, and the coroutine returns it to Flying after six frames.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer), typeof(AudioSource))]

public class Hen : MonoBehaviour {
	
	enum HenEyes_State{
		leftLook,
		rightLook,
		straightLook
	}
	
	/// <summary>
	/// Only Flying and Dropping are assigned in the code shown; LayAnEgg acts only in Flying.
	/// </summary>
	enum Hen_State{
		Flying,
		Dropping,
		Wicked
	};
	
	/// <summary>
	/// Steps taken in the current sweep; the sweep ends when this reaches m_Count_lim.
	/// </summary>
	private int m_Count;
	/// <summary>
	/// Horizontal direction, +1 for right and -1 for left.
	/// </summary>
	private int m_Fwrd;
	/// <summary>
	/// Sign of the vertical wave, negated at the end of each sweep.
	/// </summary>
	private int m_Flip;
	/// <summary>
	/// Length of the current sweep in FixedUpdate steps; it also scales the horizontal step and the
	/// wave height.
	/// </summary>
	private int m_Count_lim;
	 
	/// <summary>
	/// Horizontal turn-back limits, symmetric about x = 0.
	/// </summary>
	private float m_Max_lim;
	private float m_Min_lim;
	/// <summary>
	/// Chance from 0 to 1 that a sweep ending inside the limits reverses direction.
	/// </summary>
	private float m_TurnProbability;
	private int m_Min_Count;
	
	private Mesh 			m_Mesh;
	private MeshFilter 		m_MeshFilter;
	private MeshRenderer 	m_MeshRenderer;
	private MySprite[] 		m_MySprite;
	private Vector2[]       m_Uv;
	/// <summary>
	/// Set by the coroutine after it writes m_Uv, then cleared in LateUpdate, so the mesh is
	/// updated at most once per frame.
	/// </summary>
	private bool            m_Updateing;
	private bool 			m_Has_Egg;
	/// <summary>
	/// Row of the face strip to show while dropping; -1 means the idle face.
	/// </summary>
	private int 			m_FaceIndex;
	
	private Transform		m_Transform;
	private GameObject		m_EggObj;
	private EggBase  		m_EggBaseRef;
	/// <summary>
	/// Taken once in Awake, so changing the sound setting later has no effect on this hen.
	/// </summary>
	private bool			m_playAudio;
	
	private GameController m_GameContRef;
	
	private HenEyes_State m_HnEyesState = HenEyes_State.straightLook;
	private Hen_State	m_HnState;
	public Material SpriteSheet;
	
	public float FramesPerSecond;
	
	/// <summary>
	/// Divisor applied to the sprite vertex x and y values; z is not scaled.
	/// </summary>
	private float SpriteScale;
	
	public GameObject EggPrefab;
	
	public Vector3 Position;
	/// <summary>
	/// Holds the most recently awakened hen, so with several hens GetInstance returns the last one.
	/// </summary>
	private static Hen m_Instance;
	
	
	private Hen()
	{	
	}
	 public static Hen GetInstance {
	       get { return m_Instance; }
	   }
	
	void Awake () {
		
		m_Instance = this;
		m_Transform = transform;
		
		m_GameContRef = GameController.GetInstance;
		
		m_HnState = Hen_State.Flying;
		m_HnEyesState = HenEyes_State.straightLook;
		SpriteScale = 4.0f;
		
		// The sprite objects must exist before the per-scene setup fills them and before
		// CreateMesh reads them.
		m_MySprite = new MySprite[5];
		m_MySprite[0] = new MySprite();
		m_MySprite[1] = new MySprite();
		m_MySprite[2] = new MySprite();
		m_MySprite[3] = new MySprite();
		m_MySprite[4] = new MySprite();
		
		// Sweep tuning and sprite layout are set only for scenes 2, 3 and 4; in any other scene
		// they keep their default zero values.
		if(Application.loadedLevel == 2)
		{
			CrazyKidAwake();
		}
		else if(Application.loadedLevel == 3)
		{
			BizAwake();
		}
		else if(Application.loadedLevel == 4)
		{
			RastaAwake();
		}
		
		m_Updateing = false;
		
		// An EffectSoundOn value of 0 turns hen sounds on.
		if(m_GameContRef.EffectSoundOn == 0)
		{
			m_playAudio = true;
		}
		else
		{
			m_playAudio = false;
		}
		
		
		
		m_Count = 0;
		m_Fwrd = 1;
		m_Flip = 1;
		
		// CalculateCamLimits uses the current screen size, so the limits are fixed at Awake.
		m_Max_lim = CalculateCamLimits();
		m_Min_lim = -1 * m_Max_lim;
		
		m_FaceIndex = -1;
		
		// CreateMesh allocates m_Uv, so it has to run before the coroutine starts writing into
		// that array.
		CreateMesh();
		
		StartCoroutine("SpriteUpdate");
		
	}
	
	void Update () {
	
		PlayHenEyesAnimation();
	}
	
	void FixedUpdate () {
		
		ChikenRun();
	}
	
	/// <summary>
	/// Assigning m_Uv back to mesh.uv is what applies the coroutine's changes, because editing the
	/// array alone does not change the mesh.
	/// </summary>
	void LateUpdate()
	{
		if(m_Updateing)
		{
			m_Mesh.uv = m_Uv;
		}
		 m_Updateing = false;
	}
	
	/// <summary>
	/// Ignored unless the hen is Flying, so overlapping requests are dropped until the current drop
	/// animation ends.
	/// </summary>
	public void LayAnEgg(int eggTag)
	{
		if(m_HnState == Hen_State.Flying)
		{
			m_HnState = Hen_State.Dropping;
			
			// A non-negative tag both selects the face row and is later passed to the egg's
			// Initialize.
			if(eggTag > -1)
			{
				m_Has_Egg =true;
				m_FaceIndex = eggTag;
				
				// A pooled egg is reused when one is queued; a new one is instantiated at the
				// controller's default position only when the pool is empty.
				if(m_GameContRef.EggPoolQueue.Count == 0)
				{
					m_EggObj = (GameObject)Instantiate(EggPrefab, m_GameContRef.EggDefaultPosition, Quaternion.identity);
				}
				else
				{
					m_EggObj = m_GameContRef.EggPoolQueue.Dequeue();
				}
				m_EggBaseRef = m_EggObj.GetComponent(typeof(EggBase)) as EggBase;
			}
			else
			{
				m_Has_Egg =false;
				// With no egg, a random face row from 0 to 3 is chosen, since the upper bound of
				// the integer Random.Range is exclusive.
				m_FaceIndex = Random.Range(0, 4);
			}
			
			if(m_playAudio)
			{
				audio.Play();
			}
		
		}
	}
	
	public void LaughtAtFox()
	{
		
	}
	
	private void PlayHenAnimation()
	{
	}
	
	private void PlayHenEyesAnimation()
	{
	}
	
	
	void ChikenRun()
	{
		// Target x is one small step ahead: with m_Count_lim at 100 it is 1 unit in m_Fwrd's
		// direction. Target y is a cosine wave about 2.5, with amplitude m_Count_lim × 0.05 (5 at
		// 100), whose phase advances π/100 each step.
		Vector3 tempVector = new Vector3( m_Transform.position.x + m_Count_lim * 0.01f * m_Fwrd , m_Flip * m_Count_lim * 0.05f * Mathf.Cos(0.03141593f * m_Count) + 2.5f, 6.0f); 
			// Lerp eases toward the target by the step time instead of jumping, which smooths the
			// motion.
			m_Transform.position = Vector3.Lerp(m_Transform.position, tempVector, Time.deltaTime);
			m_Count++;
			
			if(m_Count == m_Count_lim)
			{
				// The next sweep lasts from m_Min_Count to 99 steps, because the integer upper
				// bound is exclusive.
				m_Count_lim = Random.Range(m_Min_Count, 100);
				m_Count = 0;
				m_Flip *= -1;
				
				// Past the right limit the hen always heads left, past the left limit it always
				// heads right, and in between it reverses only with probability m_TurnProbability.
				float temp_x = transform.position.x;
				if(temp_x > m_Max_lim)
				{
					m_Fwrd = -1;
				}
				else if(temp_x < m_Min_lim)
				{
					m_Fwrd = 1;
				}
				else if(RandomBoolean())
				{
					m_Fwrd *= -1;
				}
				
			}
	}
	
	#region Hen Configuration Methods
	
	bool RandomBoolean()
    {
        if (Random.value <= m_TurnProbability)
            return true;
        else
            return false;
    }
	
	#endregion
	
	#region Sprite Methods
	
	/*
	 * The coroutine script to update the sprite frame
	 */
	private IEnumerator SpriteUpdate()
	{
		// Per-part frame counters that persist across loop iterations; each wraps at its own frame
		// count.
		int wing_count = 0;
		int tail_count = 0;
		int leg_count = 0;
		int face_count = 0;
		float dispalcement = 0;
		
		
		while(true)
		{
			m_Updateing = true;
			
			// Wings
			dispalcement = m_MySprite[0].UVy + m_MySprite[0].UVLen_y * wing_count;
			
			// Wing frames step up the sheet by one UVLen_y per frame from UVy and cycle through 4
			// frames.
			m_Uv[0] = new Vector2(m_MySprite[0].UVx, dispalcement);
			m_Uv[1] = new Vector2(m_MySprite[0].UVx + m_MySprite[0].UVLen_x, dispalcement);
			m_Uv[2] = new Vector2(m_MySprite[0].UVx, m_MySprite[0].UVLen_y  + dispalcement);
			m_Uv[3] = new Vector2(m_MySprite[0].UVx + m_MySprite[0].UVLen_x,  m_MySprite[0].UVLen_y + dispalcement );
			
			wing_count++;
			if(wing_count == 4)
			{
				wing_count = 0;
			}
			
			// Tail index
			dispalcement =  m_MySprite[1].UVLen_y * tail_count;
			
			// Tail frames start at v = 0 rather than at UVy and cycle through 3 rows.
			m_Uv[4] = new Vector2(m_MySprite[1].UVx, dispalcement);
			m_Uv[5] = new Vector2(m_MySprite[1].UVx + m_MySprite[1].UVLen_x, dispalcement);
			m_Uv[6] = new Vector2(m_MySprite[1].UVx, m_MySprite[1].UVLen_y  + dispalcement);
			m_Uv[7] = new Vector2(m_MySprite[1].UVx + m_MySprite[1].UVLen_x, m_MySprite[1].UVLen_y + dispalcement);
			
			tail_count++;
			if(tail_count == 3)
			{
				tail_count = 0;
			}
			
			// Leg Index
			
			dispalcement = m_MySprite[3].UVy + m_MySprite[3].UVLen_y * leg_count;
			
			// Leg frames step up from UVy and cycle through 3 frames.
			m_Uv[12] = new Vector2(m_MySprite[3].UVx,  dispalcement);
			m_Uv[13] = new Vector2(m_MySprite[3].UVx + m_MySprite[3].UVLen_x, dispalcement);
			m_Uv[14] = new Vector2(m_MySprite[3].UVx,  m_MySprite[3].UVLen_y + dispalcement);
			m_Uv[15] = new Vector2(m_MySprite[3].UVx + m_MySprite[3].UVLen_x,  m_MySprite[3].UVLen_y + dispalcement);
			
			leg_count++;
			if(leg_count == 3)
			{
				leg_count = 0;
			}
			
			// Face Index
			
			if(m_FaceIndex > -1)
			{
				// The face row is chosen directly by m_FaceIndex, counted from v = 0 and u = 0.
				dispalcement = m_MySprite[4].UVLen_y * m_FaceIndex;
				
				m_Uv[16] = new Vector2(0, dispalcement);
				m_Uv[17] = new Vector2(m_MySprite[4].UVLen_x, dispalcement);
				m_Uv[18] = new Vector2(0, dispalcement + m_MySprite[4].UVLen_y);
				m_Uv[19] = new Vector2(m_MySprite[4].UVLen_x, dispalcement + m_MySprite[4].UVLen_y);
				
				// Integer division advances the body frame every second tick, giving rows 0, 0, 1,
				// 1, 2, 2 over the six drop ticks.
				dispalcement = m_MySprite[2].UVy + m_MySprite[2].UVLen_y * (face_count/2);
			
			m_Uv[8] = new Vector2(m_MySprite[2].UVx,  dispalcement);
			m_Uv[9] = new Vector2(m_MySprite[2].UVx + m_MySprite[2].UVLen_x, dispalcement);
			m_Uv[10] = new Vector2(m_MySprite[2].UVx,  dispalcement + m_MySprite[2].UVLen_y);
			m_Uv[11] = new Vector2(m_MySprite[2].UVx + m_MySprite[2].UVLen_x, dispalcement + m_MySprite[2].UVLen_y);
				
				face_count++;
				
				// At the sixth tick the drop finishes: the egg is released at the hen's position,
				// or an effect is played 1 unit below the hen, and the state resets to idle and
				// Flying.
				if(face_count == 6)
				{
					if(m_Has_Egg)
					{	
						m_EggBaseRef.Initialize(m_FaceIndex, m_Transform.position);
					}
					else
					{
						m_GameContRef.SFXInit(m_Transform.position.x, m_Transform.position.y - 1, 1);
					}
					
					m_FaceIndex = -1;
					face_count = 0;
					m_Has_Egg = false;
					m_HnState = Hen_State.Flying;
				}
			}
			else
			{
				// While idle, the face and body show their base cells at UVx and UVy.
				m_Uv[16] = new Vector2(m_MySprite[4].UVx, m_MySprite[4].UVy);
				m_Uv[17] = new Vector2(m_MySprite[4].UVx + m_MySprite[4].UVLen_x, m_MySprite[4].UVy);
				m_Uv[18] = new Vector2(m_MySprite[4].UVx, m_MySprite[4].UVy + m_MySprite[4].UVLen_y);
				m_Uv[19] = new Vector2(m_MySprite[4].UVx + m_MySprite[4].UVLen_x, m_MySprite[4].UVy + m_MySprite[4].UVLen_y);


				m_Uv[8] = new Vector2(m_MySprite[2].UVx, m_MySprite[2].UVy);
				m_Uv[9] = new Vector2(m_MySprite[2].UVx + m_MySprite[2].UVLen_x, m_MySprite[2].UVy);
				m_Uv[10] = new Vector2(m_MySprite[2].UVx, m_MySprite[2].UVy + m_MySprite[2].UVLen_y);
				m_Uv[11] = new Vector2(m_MySprite[2].UVx + m_MySprite[2].UVLen_x, m_MySprite[2].UVy + m_MySprite[2].UVLen_y);
			}
			
			// FramesPerSecond must be positive; at zero the wait would be infinite and the
			// animation would stop.
			yield return new WaitForSeconds(1/FramesPerSecond);
		}
	}
	
	#endregion
	
	#region Mesh, Vertex and Sprites Creation Methods
	
	/// <summary>
	/// Quad i uses vertices 4i to 4i+3 in the order bottom-left, bottom-right, top-left, top-right,
	/// and triangles (0, 2, 1) and (2, 3, 1) of that quad. Normals face -z, toward a camera looking
	/// along +z.
	/// </summary>
	void CreateMesh()
	{
	
		m_MeshFilter = (MeshFilter)GetComponent(typeof(MeshFilter));
		m_MeshRenderer = (MeshRenderer)GetComponent(typeof(MeshRenderer));
		m_MeshRenderer.renderer.material = SpriteSheet;
		
		m_Mesh = m_MeshFilter.mesh;
		
		Vector3[] Vertices = new Vector3[m_MySprite.Length * 4];
		int[] Triangles = new int[m_MySprite.Length * 6];
		Vector3[] Normals = new Vector3[m_MySprite.Length * 4];
		// Stored as a field so the coroutine can rewrite it and LateUpdate can push it back to the
		// mesh.
		m_Uv = new Vector2[m_MySprite.Length * 4];
		
		for(int i = 0; i < m_MySprite.Length; i++)
		{
			MySprite mySprite = m_MySprite[i];
			
			Vertices[i*4] = new Vector3(mySprite.Vertex_x  / SpriteScale, mySprite.Vertex_y / SpriteScale, mySprite.Vertex_z);
			Vertices[i*4+1] = new Vector3((mySprite.Vertex_x + mySprite.VertexW) / SpriteScale, mySprite.Vertex_y / SpriteScale, mySprite.Vertex_z);
			Vertices[i*4+2] = new Vector3(mySprite.Vertex_x / SpriteScale, (mySprite.Vertex_y + mySprite.VertexH) / SpriteScale, mySprite.Vertex_z);
			Vertices[i*4+3] = new Vector3((mySprite.Vertex_x + mySprite.VertexW) / SpriteScale, (mySprite.Vertex_y + mySprite.VertexH) / SpriteScale, mySprite.Vertex_z);
			
			Triangles[0 + (6 * i)] = 0 + (4 * i);
			Triangles[1 + (6 * i)] = 2 + (4 * i);
			Triangles[2 + (6 * i)] = 1 + (4 * i);
			Triangles[3 + (6 * i)] = 2 + (4 * i);
			Triangles[4 + (6 * i)] = 3 + (4 * i);
			Triangles[5 + (6 * i)] = 1 + (4 * i);
			
			Normals[i*4] = -Vector3.forward;
			Normals[i*4+1] = -Vector3.forward;
			Normals[i*4+2] = -Vector3.forward;
			Normals[i*4+3] = -Vector3.forward;
			
			m_Uv[i*4] = new Vector2(mySprite.UVx, mySprite.UVy);
			m_Uv[i*4 + 1] = new Vector2(mySprite.UVx + mySprite.UVLen_x, mySprite.UVy);
			m_Uv[i*4 + 2] = new Vector2(mySprite.UVx, mySprite.UVy + mySprite.UVLen_y);
			m_Uv[i*4 + 3] = new Vector2(mySprite.UVx + mySprite.UVLen_x, mySprite.UVy + mySprite.UVLen_y);
		}
		
		m_Mesh.vertices = Vertices;
		m_Mesh.triangles = Triangles;
		m_Mesh.normals = Normals;
		m_Mesh.uv = m_Uv;
	}
	
	#region Chiken Configuration Value Assignment ...
	
	float CalculateCamLimits()
	{
		// Integer division happens before the float conversion. For an 800×480 screen: height =
		// 48, width ≈ 16.67, which rounds to 8 after halving, giving a limit of 6.
		float height = Screen.height/10;
		float width = Screen.width / height;
		
		float max_lim = Mathf.RoundToInt(width/2);
		
		return (max_lim - 2);
	}
	void CrazyKidAwake()
	{
		// The first sweep always lasts 100 steps; later sweeps are random, with a minimum of
		// m_Min_Count.
		m_Count_lim = 100;
		m_TurnProbability = 0.2f;
		m_Min_Count = 40;
		
		// Each sprite's Vertex values are in pre-scale units, later divided by SpriteScale; the UV
		// values are fractions of the sheet.
		m_MySprite[0].VertexW = 6.0f;
		m_MySprite[0].VertexH = 4.0f;
		m_MySprite[0].Vertex_x = -3.0f;
		m_MySprite[0].Vertex_y = -2.0f;
		m_MySprite[0].Vertex_z = 0.0f;
		m_MySprite[0].UVx = 0.1875f;
		m_MySprite[0].UVy = 0.5f;
		m_MySprite[0].UVLen_x = 0.1875f;
		m_MySprite[0].UVLen_y = 0.125f;

		m_MySprite[1].VertexW = 2.0f;
		m_MySprite[1].VertexH = 2.0f;
		m_MySprite[1].Vertex_x = -1.0f;
		m_MySprite[1].Vertex_y = -3.0f;
		m_MySprite[1].Vertex_z = 0.0f;
		m_MySprite[1].UVx = 0.3125f;
		m_MySprite[1].UVy = 0.0f;
		m_MySprite[1].UVLen_x = 0.0625f;
		m_MySprite[1].UVLen_y = 0.0625f;
		
		m_MySprite[2].VertexW = 4.0f;
		m_MySprite[2].VertexH = 4.0f;
		m_MySprite[2].Vertex_x = -2.0f;
		m_MySprite[2].Vertex_y = -3.0f;
		m_MySprite[2].Vertex_z = 0.0f;
		m_MySprite[2].UVx = 0.1875f;
		m_MySprite[2].UVy = 0.125f;
		m_MySprite[2].UVLen_x = 0.125f;
		m_MySprite[2].UVLen_y = 0.125f;
		
		m_MySprite[3].VertexW = 8.0f;
		m_MySprite[3].VertexH = 3.0f;
		m_MySprite[3].Vertex_x = -4.0f;
		m_MySprite[3].Vertex_y = -4.0f;
		m_MySprite[3].Vertex_z = 0.0f;
		m_MySprite[3].UVx = 0.3125f;
		m_MySprite[3].UVy = 0.21875f;
		m_MySprite[3].UVLen_x = 0.25f;
		m_MySprite[3].UVLen_y = 0.09375f;
				
		m_MySprite[4].VertexW = 6.0f;
		m_MySprite[4].VertexH = 6.0f;
		m_MySprite[4].Vertex_x = -3.0f;
		m_MySprite[4].Vertex_y = 0.0f;
		m_MySprite[4].Vertex_z = 0.0f;
		m_MySprite[4].UVx = 0.375f;
		m_MySprite[4].UVy = 0.0f;
		m_MySprite[4].UVLen_x = 0.1875f;
		m_MySprite[4].UVLen_y = 0.1875f;
				
			}
	void BizAwake()
	{
		m_Count_lim = 100;
		m_TurnProbability = 0.8f;
		m_Min_Count = 10;
				
		m_MySprite[0].VertexW = 8.0f;
		m_MySprite[0].VertexH = 3.0f;
		m_MySprite[0].Vertex_x = -4.0f;
		m_MySprite[0].Vertex_y = -1.5f;
		m_MySprite[0].Vertex_z = 0.0f;
		m_MySprite[0].UVx = 0.1875f;
		m_MySprite[0].UVy = 0.5625f;
		m_MySprite[0].UVLen_x = 0.25f;
		m_MySprite[0].UVLen_y = 0.09375f;
		
		m_MySprite[1].VertexW = 2.0f;
		m_MySprite[1].VertexH = 2.0f;
		m_MySprite[1].Vertex_x = -1.0f;
		m_MySprite[1].Vertex_y = -2.5f;
		m_MySprite[1].Vertex_z = 0.0f;
		m_MySprite[1].UVx = 0.3125f;
		m_MySprite[1].UVy = 0.0f;
		m_MySprite[1].UVLen_x = 0.0625f;
		m_MySprite[1].UVLen_y = 0.0625f;
		
		m_MySprite[2].VertexW = 6.0f;
		m_MySprite[2].VertexH = 4.0f;
		m_MySprite[2].Vertex_x = -3.0f;
		m_MySprite[2].Vertex_y = -2.5f;
		m_MySprite[2].Vertex_z = 0.0f;
		m_MySprite[2].UVx =  0.1875f;
		m_MySprite[2].UVy = 0.1875f;
		m_MySprite[2].UVLen_x = 0.1875f;
		m_MySprite[2].UVLen_y = 0.125f;
		
		m_MySprite[3].VertexW = 8.0f;
		m_MySprite[3].VertexH = 3.0f;
		m_MySprite[3].Vertex_x = -4.0f;
		m_MySprite[3].Vertex_y = -3.5f;
		m_MySprite[3].Vertex_z = 0.0f;
		m_MySprite[3].UVx = 0.375f;
		m_MySprite[3].UVy = 0.1875f;
		m_MySprite[3].UVLen_x = 0.25f;
		m_MySprite[3].UVLen_y = 0.09375f;
				
		m_MySprite[4].VertexW = 6.0f;
		m_MySprite[4].VertexH = 6.0f;
		m_MySprite[4].Vertex_x = -3.0f;
		m_MySprite[4].Vertex_y = 0.5f;
		m_MySprite[4].Vertex_z = 0.0f;
		m_MySprite[4].UVx = 0.375f;
		m_MySprite[4].UVy = 0.0f;
		m_MySprite[4].UVLen_x = 0.1875f;
		m_MySprite[4].UVLen_y = 0.1875f;
	}
	void RastaAwake()
	{
		m_Count_lim = 100;
		m_TurnProbability = 0.5f;
		m_Min_Count = 60;
				
		m_MySprite[0].VertexW = 8.0f;
		m_MySprite[0].VertexH = 4.0f;
		m_MySprite[0].Vertex_x = -4.0f;
		m_MySprite[0].Vertex_y = -2.0f;
		m_MySprite[0].Vertex_z = 0.0f;
		m_MySprite[0].UVx = 0.34375f;
		m_MySprite[0].UVy = 0.46875f;
		m_MySprite[0].UVLen_x = 0.25f;
		m_MySprite[0].UVLen_y = 0.125f;
		
		m_MySprite[1].VertexW = 2.0f;
		m_MySprite[1].VertexH = 2.0f;
		m_MySprite[1].Vertex_x = -1.0f;
		m_MySprite[1].Vertex_y = -3.0f;
		m_MySprite[1].Vertex_z = 0.0f;
		m_MySprite[1].UVx = 0.3125f;
		m_MySprite[1].UVy = 0.0f;
		m_MySprite[1].UVLen_x = 0.0625f;
		m_MySprite[1].UVLen_y = 0.0625f;
		
		m_MySprite[2].VertexW = 4.0f;
		m_MySprite[2].VertexH = 4.0f;
		m_MySprite[2].Vertex_x = -2.0f;
		m_MySprite[2].Vertex_y = -2.0f;
		m_MySprite[2].Vertex_z = 0.0f;
		m_MySprite[2].UVx = 0.21875f;
		m_MySprite[2].UVy = 0.1875f;
		m_MySprite[2].UVLen_x = 0.125f;
		m_MySprite[2].UVLen_y = 0.125f;
		
		m_MySprite[3].VertexW = 8.0f;
		m_MySprite[3].VertexH = 3.0f;
		m_MySprite[3].Vertex_x = -4.0f;
		m_MySprite[3].Vertex_y = -4.0f;
		m_MySprite[3].Vertex_z = 0.0f;
		m_MySprite[3].UVx = 0.34375f;
		m_MySprite[3].UVy = 0.1875f;
		m_MySprite[3].UVLen_x = 0.25f;
		m_MySprite[3].UVLen_y = 0.09375f;
				
		m_MySprite[4].VertexW = 7.0f;
		m_MySprite[4].VertexH = 6.0f;
		m_MySprite[4].Vertex_x = -4.0f;
		m_MySprite[4].Vertex_y = 0.0f;
		m_MySprite[4].Vertex_z = 0.0f;
		m_MySprite[4].UVx = 0.375f;
		m_MySprite[4].UVy = 0.0f;
		m_MySprite[4].UVLen_x = 0.21875f;
		m_MySprite[4].UVLen_y = 0.1875f;
		
	}
	#endregion 
	#endregion
}
