/*
 * Drives a player-controlled fox made of five textured quads on one mesh, and animates its parts
 * by swapping texture coordinates. Awake fills in the five part descriptions. Start builds the
 * mesh from them and launches a coroutine that, ten times a second, writes new coordinates into a
 * shared array and raises a flag that LateUpdate checks before pushing the array to the mesh.
 * Update reads the rigidbody's horizontal speed, picks a leg-animation row from it and pushes the
 * body sideways from an externally set tilt value. While the game controller's frozen flag is set,
 * movement stops and the coroutine plays a frozen sequence, counting ticks until the freeze limit
 * clears the flag.
 */
using System;
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(Rigidbody))]
public class Fox : MonoBehaviour
{	
	

	private float m_Velocity;								  //  Current velocity of rigidbody					
	private float m_AccelerationX;							//  Value of accelerometer in X axis							
	private int	m_TouchCount; 								//  Flag for touchscreen controls
		
	private int	m_FoxEyeDirection;								
	public Material SpriteSheet;						 
	private Transform m_Transform;							 
	private Vector3 m_Position;								
	private GameController m_GameContRef;					
	  
	private const float	m_XposMax = 10; 						//  Screen X axis restrict 
	private const float m_XposMin = -10;					//  Screen X axis restrict
	
							
	[SerializeField]
	public GameObject UmbrellaActivePrefab;			
	private Transform m_UmbrellaTranslate;					
	private int m_frozen_count;								//  Counter for fox's frozen icon
	
	
	//	------------------------ Sprite -------------------------
	private Mesh				m_Mesh;						//  Mesh for sprite animation						
	private MeshFilter			m_MeshFilter;				//  Mesh Filter			
	private MeshRenderer		m_MeshRenderer;				//  MeshRenderer		
	public float				SpriteScale = 6.0f;			//  Scale of child of sprite object
	private const float			m_FramesPerSecond = 10.0f;	//  FPS of sprite image
	private MySprite[]			m_MySprite;					//  UV information of sprite
	private Vector2[]			m_Uv;						//  UV of sprite
	private bool				m_Updateing;				//  Updating Flag for updating UV	
	private float				m_SpeedIndex;				//  Speed vertical Index
	private float				m_TailIndex;				//  Tail move Index
	private float				m_Vib_TailIndex;			//  Tail vib Index
	private int 				m_Speed_State;				//  Sprite speed 0,2,4 muptiply speedindex
	//	-----------------------------------------------------
	
	private bool				m_Collided;					//  Collision flage for vibration effect
	
	/// <summary>
	/// Set in every Awake, so with more than one fox the last one to wake is the one returned.
	/// </summary>
	private static Fox m_Instance = null;					//  Singletone	 
	private int m_FreezLimit;								//  Level for freezing time
	
	public float FoxSpeed = 3000f;							//	Fox's speed value
		
	
	
		
	public static Fox Instance
   	{
       get { 	
			     return m_Instance; 
			 }
    }
	
		
	/// <summary>
	/// Counted in animation ticks, not seconds: the coroutine adds one to the frozen counter per
	/// 0.1 s tick, so a limit of 30 lasts about three seconds. Changing it mid-freeze moves the
	/// stage boundaries that the coroutine compares against.
	/// </summary>
	public int FreezLimit
	{
       set { m_FreezLimit = value; }
	}	
	
		
	public float AccelerationX 
	{
       set { m_AccelerationX = value; }
    }
		
	
	
	/// <summary>
	/// Selects the eye row each tick with no range check: 0 gives a bottom V of 0.46875, 1 gives
	/// 0.59375 and 2 gives 0.71875.
	/// </summary>
	public int EyeDirection
	{
		get { return m_FoxEyeDirection; }
		set { m_FoxEyeDirection = value; }
	}
	
		
	public int TouchCount
	{
        set { m_TouchCount = value; }
    }
	
	
	
	public float Velocity
	{
		get { return m_Velocity; }
		set { m_Velocity = value; }
	}
	
		
	public Vector3 Position
	{
		get { return m_Position;}
	}
	
		
	void Awake()
	{		
		m_Instance = this;		
		m_Transform = transform;		
		
		//	----- Preparing Sprites UV information -----
		m_frozen_count = 0;
		// Each part becomes one quad, and its index decides both its vertex block and its UV slots
		// (part i owns m_Uv[4i] to m_Uv[4i+3]). SpriteUpdate addresses those slots by fixed
		// numbers, so reordering or adding parts breaks the animation.
		m_MySprite = new MySprite[5];
		m_MySprite[0] = new MySprite();
		m_MySprite[1] = new MySprite();
		m_MySprite[2] = new MySprite();
		m_MySprite[3] = new MySprite();
		m_MySprite[4] = new MySprite();
		
		//      
		// vertex x, y, widht, height, 
		//			+---+---+
		//			|   |   |
		//			+---+---+
		//			|   |   |
		//			+---+---+
		//
		// uv position x, y, width, height
		//    (0,1)       (1,1)
		//      +-----------+
		//      |           | 
		//      + (0,0)     + (1,0)
		//
		// UV information
		//
		// vertex
		// 
		//		 (0,2)	   
		//		 +----------+
		//		 |          |
		//		 + (0,1)    + (1,1)
		//		 |          |
		//		 + (0,0)    + (1,0)
		//
		// eyes
		//		 (0,3)	   
		//		 +----------+
		//		 |          |
		//		 + (0,2)    + (1,2)
		//		 |          |
		//		 + (0,1)    + (1,1)  
		
		 // submesh 0 1
		 m_MySprite[0].VertexW = 8.0f;
		 m_MySprite[0].VertexH = 3.0f;
		 m_MySprite[0].Vertex_x = -4.0f;
		 m_MySprite[0].Vertex_y = -5.0f;
		 m_MySprite[0].Vertex_z = 0.0f;
		 m_MySprite[0].UVx = 0.75f;
		 m_MySprite[0].UVy = 0.5625f;
		 m_MySprite[0].UVLen_x = 0.25f;
		 m_MySprite[0].UVLen_y = 0.09375f;
		 
		 // submesh 2 3
		 m_MySprite[1].VertexW = 6.0f;
		 m_MySprite[1].VertexH = 4.0f;
		 m_MySprite[1].Vertex_x = -3.0f;
		 m_MySprite[1].Vertex_y = -1.0f;
		 m_MySprite[1].Vertex_z = 0.0f;
		 m_MySprite[1].UVx = 0.25f;
		 m_MySprite[1].UVy = 0.78125f;
		 m_MySprite[1].UVLen_x = 0.1875f;
		 m_MySprite[1].UVLen_y = 0.125f;
		 
		 // submesh 4 5
		 m_MySprite[2].VertexW = 8.0f;
		 m_MySprite[2].VertexH = 5.0f;
		 m_MySprite[2].Vertex_x = -4.0f;
		 m_MySprite[2].Vertex_y = -4.0f;
		 m_MySprite[2].Vertex_z = 0.0f;
		 m_MySprite[2].UVx = 0.25f;
		 m_MySprite[2].UVy = 0.625f;
		 m_MySprite[2].UVLen_x = 0.25f;
		 m_MySprite[2].UVLen_y = 0.15625f;
		 
		 // submesh 6 7
		 m_MySprite[3].VertexW = 8.0f;
		 m_MySprite[3].VertexH = 3.0f;
		 m_MySprite[3].Vertex_x = -4.0f;
		 m_MySprite[3].Vertex_y = 2.0f;
		 m_MySprite[3].Vertex_z = 0.0f;
		 m_MySprite[3].UVx = 0.0f;
		 m_MySprite[3].UVy = 0.0f;
		 m_MySprite[3].UVLen_x = 0.25f;
		 m_MySprite[3].UVLen_y = 0.09375f;
		 
		 // submesh 8 9
		 m_MySprite[4].VertexW = 5.0f;
		 m_MySprite[4].VertexH = 4.0f;
		 m_MySprite[4].Vertex_x = -2.0f;
		 m_MySprite[4].Vertex_y = -1.0f;
		 m_MySprite[4].Vertex_z = 0.0f;
		 m_MySprite[4].UVx = 0.0f;
		 m_MySprite[4].UVy = 0.46875f;
		 m_MySprite[4].UVLen_x = 0.15625f;
		 m_MySprite[4].UVLen_y = 0.125f;
		 //------------------------------------------------
		
		m_Updateing		= false;	
		m_Collided		= false;
	}

		
	void Start()
	{
		// Read in Start, after every Awake has run. The freeze limit is looked up from the
		// controller's frozen level and is measured in coroutine ticks.
		m_GameContRef = GameController.GetInstance;
		m_FreezLimit = BoostUtil.GetFreezeTime(m_GameContRef.FoxFrozenLevel);
	
		// Initial Mode
		m_SpeedIndex = 0.09375f;
		m_TailIndex = 0.3125f;
		m_Vib_TailIndex = 0.0f;
		m_Speed_State = 2;
		
		// Must run before the coroutine starts, because SpriteUpdate writes into m_Uv, which
		// CreateMesh allocates.
		CreateMesh();
		
		StartCoroutine("SpriteUpdate");		
	}

	void Update()
	{
		m_Position = m_Transform.position; 				//  record position
		// Only the magnitude of horizontal speed is kept; direction plays no part in choosing the
		// leg frames.
		m_Velocity = Math.Abs(rigidbody.velocity.x); 	//  record velocity
		
		// While frozen, no force is applied. The drag last set by MoveCube stays in place until
		// the coroutine ends the freeze and sets drag to 0.
		if ( m_GameContRef.IsFoxFreezed ) { return; }
		
		// Faster means a lower state and therefore lower leg rows: at speed 0.5 the state is 4, at
		// 1.5 it is 2 and at 3 it is 0. SpriteUpdate adds the state to the leg row index.
		if ( m_Velocity < 1 ) //  speed 0
		{
			m_Speed_State = 4;
			MoveCube( m_AccelerationX);	
		}
		else if ( m_Velocity < 2 ) //  speed normal
		{
			m_Speed_State = 2;
			MoveCube( m_AccelerationX);	
		}
		else 					  //  speed high
		{
			m_Speed_State = 0;
			MoveCube( m_AccelerationX);	
		}
	}
	
	void LateUpdate()
	{
		// The coroutine may run several ticks or none between frames. The flag makes the upload
		// happen at most once per frame, and only after new coordinates were written. Assigning
		// Mesh.uv copies the array, so later writes to m_Uv stay unseen until the next upload.
		if ( m_Updateing ) { m_Mesh.uv = m_Uv; }
		m_Updateing = false;
	}
	
	void OnCollisionEnter(Collision otherObject)
	{
		// Starts a five-tick tail vibration in SpriteUpdate. A collision during a freeze leaves
		// the flag set until the fox thaws.
		m_Collided = true;
		m_GameContRef.SFXInit(transform.position.x, -3.0f, 0);  // sound play
	}
	
		
	public void ApplyBrake()
	{
		
	}
	
	
	public void MoveCube( float speed )
	{
		// Force is allowed inside the −10 to 10 band, and outside it only when pushing back in. At
		// x = −10.5 a tilt of −0.3 is blocked, while +0.3 still applies.
		if ((m_Position.x > m_XposMin || speed > 0)   &&   (m_Position.x < m_XposMax || speed < 0))
		{
			rigidbody.drag = 1.0f;
			// Scaled by FoxSpeed and delta time: a tilt of 0.3 at 0.02 s per frame gives 0.3 ×
			// 3000 × 0.02 = 18 units of force.
			rigidbody.AddForce(new Vector3(speed,0,0) * FoxSpeed * Time.deltaTime );
		}
	}
	
		
	/// <summary>
	/// Loops for the object's lifetime, once per 0.1 s, and its local counters persist across
	/// ticks. tail_vib_count is shared by the collision vibration and the middle frozen stage, so
	/// the phase of one carries into the other.
	/// </summary>
	IEnumerator SpriteUpdate()
	{						
		int tail_count = 0;								//  Tail moving count
		int tail_vib_count = 0;							//  Tail vibration count
		int tail_vib_timer = 0;							//  Tail vibration Timer
		int leg_count = 0;								//  Leg moving count
		int finger_count = 0;							//  Finger moving count
		float dispalcement = 0.0f;						//  Y axis displace
		
		
		while(true)
		{
			m_Updateing = true;
		
			//-------------- TAIL MOVING -------------------
			if ( !m_GameContRef.IsFoxFreezed )
			{
				
				if ( m_Collided )
				{
					// m_Vib_TailIndex is 0, so the tail flips between rows at 0 and 0.15625 for
					// five ticks before normal motion resumes.
					dispalcement = m_Vib_TailIndex + m_MySprite[2].UVLen_y * tail_vib_count;
					m_Uv[8] = new Vector2 (m_MySprite[2].UVx,										  dispalcement);
					m_Uv[9] = new Vector2 (m_MySprite[2].UVx + m_MySprite[2].UVLen_x, 				  dispalcement);
					m_Uv[10] = new Vector2 (m_MySprite[2].UVx, 						m_MySprite[2].UVLen_y + dispalcement);
					m_Uv[11] = new Vector2 (m_MySprite[2].UVx + m_MySprite[2].UVLen_x, m_MySprite[2].UVLen_y + dispalcement);
					if ( tail_vib_count == 0 ) { tail_vib_count = 1; }
					else { tail_vib_count = 0; }
					tail_vib_timer++;
					if ( tail_vib_timer == 5 ) 
					{ 
						tail_vib_timer = 0;
						m_Collided = false;
					}
				}
				else
				{
					// Cycles three tail rows whose bottoms are 0.3125, 0.46875 and 0.625.
					dispalcement = m_TailIndex + m_MySprite[2].UVLen_y * tail_count;
					m_Uv[8] = new Vector2 (m_MySprite[2].UVx, 						  dispalcement);
					m_Uv[9] = new Vector2 (m_MySprite[2].UVx + m_MySprite[2].UVLen_x, dispalcement);
					m_Uv[10] = new Vector2 (m_MySprite[2].UVx, 						m_MySprite[2].UVLen_y + dispalcement );
					m_Uv[11] = new Vector2 (m_MySprite[2].UVx + m_MySprite[2].UVLen_x, m_MySprite[2].UVLen_y + dispalcement );
					tail_count++;
					if ( tail_count == 3 ) { tail_count = 0; }
				}

			//-------------- Fox Legs MOVING -------------------
				dispalcement = m_SpeedIndex + m_MySprite[0].UVLen_y * (leg_count + m_Speed_State);				
				m_Uv[0] = new Vector2 (m_MySprite[0].UVx, dispalcement );
				m_Uv[1] = new Vector2 (m_MySprite[0].UVx + m_MySprite[0].UVLen_x, dispalcement );
				m_Uv[2] = new Vector2 (m_MySprite[0].UVx, dispalcement + m_MySprite[0].UVLen_y ) ;
				m_Uv[3] = new Vector2 (m_MySprite[0].UVx + m_MySprite[0].UVLen_x, dispalcement + m_MySprite[0].UVLen_y) ;
				leg_count++;
				if ( leg_count == 2 ) { leg_count = 0; }
				
			//-------------- Fox Head MOVING -------------------
				m_Uv[4] = new Vector2 (m_MySprite[1].UVx,						m_MySprite[1].UVy);
				m_Uv[5] = new Vector2 (m_MySprite[1].UVx + m_MySprite[1].UVLen_x, m_MySprite[1].UVy);
				m_Uv[6] = new Vector2 (m_MySprite[1].UVx,						m_MySprite[1].UVy + m_MySprite[1].UVLen_y);
				m_Uv[7] = new Vector2 (m_MySprite[1].UVx + m_MySprite[1].UVLen_x, m_MySprite[1].UVy + m_MySprite[1].UVLen_y);
				
			//-------------- Fox Finger -------------------
				dispalcement = m_MySprite[3].UVLen_y * finger_count;
				m_Uv[ 12] = new Vector2 (m_MySprite[3].UVx, m_MySprite[3].UVy + dispalcement);
				m_Uv[ 13] = new Vector2 (m_MySprite[3].UVx + m_MySprite[3].UVLen_x, m_MySprite[3].UVy + dispalcement);
				m_Uv[ 14] = new Vector2 (m_MySprite[3].UVx, m_MySprite[3].UVy + m_MySprite[3].UVLen_y + dispalcement);
				m_Uv[ 15] = new Vector2 (m_MySprite[3].UVx + m_MySprite[3].UVLen_x, m_MySprite[3].UVy + m_MySprite[3].UVLen_y + dispalcement);
				
				finger_count++;
				if ( finger_count == 3 ) { finger_count = 0; }				
			}
			//-------------- Fox full Frozen -------------------
			else
			{
				// Legs are pinned to the bottom row of their column (V 0 to 0.09375), whatever the
				// speed.
				m_Uv[0] = new Vector2 (m_MySprite[0].UVx, 						0.0f);
				m_Uv[1] = new Vector2 (m_MySprite[0].UVx + m_MySprite[0].UVLen_x,0.0f);
				m_Uv[2] = new Vector2 (m_MySprite[0].UVx, 						m_MySprite[0].UVLen_y);
				m_Uv[3] = new Vector2 (m_MySprite[0].UVx + m_MySprite[0].UVLen_x, m_MySprite[0].UVLen_y);
				
				m_Uv[4] = new Vector2 (0.5f, 						0.625f);
				m_Uv[5] = new Vector2 (0.5f + m_MySprite[1].UVLen_x,0.625f);
				m_Uv[6] = new Vector2 (0.5f, 						0.625f + m_MySprite[1].UVLen_y);
				m_Uv[7] = new Vector2 (0.5f + m_MySprite[1].UVLen_x,0.625f + m_MySprite[1].UVLen_y);		
		
				// early frozen state
				if ( m_frozen_count < 2 )
				{
					dispalcement = m_MySprite[2].UVLen_y * m_frozen_count;
					m_Uv[8] = new Vector2 (0.5f,						  dispalcement);
					m_Uv[9] = new Vector2 (0.5f + m_MySprite[2].UVLen_x, dispalcement);
					m_Uv[10] = new Vector2 (0.5f, 						m_MySprite[2].UVLen_y + dispalcement);
					m_Uv[11] = new Vector2 (0.5f + m_MySprite[2].UVLen_x, m_MySprite[2].UVLen_y + dispalcement);
				
				
					// Finger offsets here are 0.28125 and then 0.375.
					dispalcement = 0.28125f + m_MySprite[3].UVLen_y * m_frozen_count;				
					m_Uv[ 12] = new Vector2 (m_MySprite[3].UVx, m_MySprite[3].UVy + dispalcement);
					m_Uv[ 13] = new Vector2 (m_MySprite[3].UVx + m_MySprite[3].UVLen_x, m_MySprite[3].UVy + dispalcement);
					m_Uv[ 14] = new Vector2 (m_MySprite[3].UVx, m_MySprite[3].UVy + m_MySprite[3].UVLen_y + dispalcement);
					m_Uv[ 15] = new Vector2 (m_MySprite[3].UVx + m_MySprite[3].UVLen_x, m_MySprite[3].UVy + m_MySprite[3].UVLen_y + dispalcement);
				}			
				// late frozen state
				else if ( m_frozen_count < m_FreezLimit - 2 )
				{
					// Alternates tail rows 2 and 3, i.e. bottoms at 0.3125 and 0.46875.
					dispalcement = m_MySprite[2].UVLen_y * 2 + m_MySprite[2].UVLen_y * tail_vib_count;
					m_Uv[8] = new Vector2 (0.5f,						  dispalcement);
					m_Uv[9] = new Vector2 (0.5f + m_MySprite[2].UVLen_x, dispalcement);
					m_Uv[10] = new Vector2 (0.5f, 						m_MySprite[2].UVLen_y + dispalcement);
					m_Uv[11] = new Vector2 (0.5f + m_MySprite[2].UVLen_x, m_MySprite[2].UVLen_y + dispalcement);
					if ( tail_vib_count == 0 ) { tail_vib_count = 1; }
					else { tail_vib_count = 0; }
					
					// Holds the finger at offset 0.375, the row the opening stage ended on.
					m_Uv[ 12] = new Vector2 (m_MySprite[3].UVx, m_MySprite[3].UVy + 0.375f);
					m_Uv[ 13] = new Vector2 (m_MySprite[3].UVx + m_MySprite[3].UVLen_x, m_MySprite[3].UVy + 0.375f);
					m_Uv[ 14] = new Vector2 (m_MySprite[3].UVx, m_MySprite[3].UVy + m_MySprite[3].UVLen_y + 0.375f);
					m_Uv[ 15] = new Vector2 (m_MySprite[3].UVx + m_MySprite[3].UVLen_x, m_MySprite[3].UVy + m_MySprite[3].UVLen_y + 0.375f);
				}	
				// complete frozen state
				else			
				{
					// Counts the tail back down: at count FreezLimit − 2 the row is 1 and at
					// FreezLimit − 1 it is 0, mirroring the opening frames. Finger UVs keep
					// whatever the previous tick wrote.
					dispalcement = m_MySprite[2].UVLen_y * (m_FreezLimit - (m_frozen_count + 1));
					m_Uv[8] = new Vector2 (0.5f,						  dispalcement);
					m_Uv[9] = new Vector2 (0.5f + m_MySprite[2].UVLen_x, dispalcement);
					m_Uv[10] = new Vector2 (0.5f, 						  m_MySprite[2].UVLen_y + dispalcement);
					m_Uv[11] = new Vector2 (0.5f + m_MySprite[2].UVLen_x,m_MySprite[2].UVLen_y + dispalcement);
				}
				m_frozen_count++;
				// Reaching the limit ends the freeze. The counter resets for the next freeze, the
				// controller flag is cleared so Update resumes movement, and drag drops to 0.
				if ( m_frozen_count == m_FreezLimit )
				{
					m_frozen_count = 0;
					m_GameContRef.IsFoxFreezed = false;
					rigidbody.drag = 0;
				}
			}
			//-------------- Fox Eyes MOVING -------------------
			// 0 : center,  1 : right,  2 : left
			dispalcement = m_MySprite[4].UVy + m_MySprite[4].UVLen_y * m_FoxEyeDirection;
			m_Uv[16] = new Vector2 (m_MySprite[4].UVx, 						  dispalcement);
			m_Uv[17] = new Vector2 (m_MySprite[4].UVx + m_MySprite[4].UVLen_x, dispalcement);
			m_Uv[18] = new Vector2 (m_MySprite[4].UVx, 						  m_MySprite[4].UVLen_y + dispalcement);
			m_Uv[19] = new Vector2 (m_MySprite[4].UVx + m_MySprite[4].UVLen_x, m_MySprite[4].UVLen_y + dispalcement);
			
						
			// Ticks are 0.1 s apart, so animation speed does not depend on frame rate.
			yield return new WaitForSeconds(1.0f / m_FramesPerSecond);
		}	
	}
	
		
	void CreateMesh()
	{		
		m_MeshFilter = (MeshFilter)GetComponent(typeof(MeshFilter));
		m_MeshRenderer = (MeshRenderer)GetComponent(typeof(MeshRenderer));
		renderer.material = SpriteSheet;
		// Reading MeshFilter.mesh gives this object its own mesh instance, so rewriting its UVs
		// leaves other users of the source mesh untouched.
		m_Mesh	= m_MeshFilter.mesh;
		
		// Arrays to hold mesh Triangle and vertex information
		Vector3[] vertices = new Vector3[m_MySprite.Length * 4];
		int[] triangles = new int[m_MySprite.Length * 6];
		Vector3[] normals = new Vector3[m_MySprite.Length * 4];
		m_Uv = new Vector2[m_MySprite.Length * 4];
		
		for (int i = 0; i < m_MySprite.Length; ++i)
		{
			MySprite t = m_MySprite[i];
			
			// Corners go bottom-left, bottom-right, top-left, top-right, with x and y divided by
			// SpriteScale and z left as is. Part 0 spans x −4 to 4, which at scale 6 becomes about
			// −0.667 to 0.667.
			vertices[i*4] = new Vector3(t.Vertex_x / SpriteScale, t.Vertex_y / SpriteScale, t.Vertex_z);
			vertices[i*4 + 1] = new Vector3((t.Vertex_x + t.VertexW) / SpriteScale, t.Vertex_y / SpriteScale, t.Vertex_z);
			vertices[i*4 + 2] = new Vector3(t.Vertex_x / SpriteScale, (t.Vertex_y + t.VertexH) / SpriteScale, t.Vertex_z);
			vertices[i*4 + 3] = new Vector3((t.Vertex_x + t.VertexW) / SpriteScale, (t.Vertex_y + t.VertexH) / SpriteScale, t.Vertex_z);
			
			// Two triangles, (0,2,1) and (2,3,1), cover each quad using the corner order above.
			triangles[0 + 6 * i] = 0 + 4 * i;
			triangles[1 + 6 * i] = 2 + 4 * i;
			triangles[2 + 6 * i] = 1 + 4 * i; 
			triangles[3 + 6 * i] = 2 + 4 * i; 
			triangles[4 + 6 * i] = 3 + 4 * i; 
			triangles[5 + 6 * i] = 1 + 4 * i;
						
			normals[i*4] = -Vector3.forward;
			normals[i*4 + 1] = -Vector3.forward;
			normals[i*4 + 2] = -Vector3.forward;
			normals[i*4 + 3] = -Vector3.forward;
						
			// Initial UVs show each part's base frame; the coroutine overwrites them from its
			// first tick.
			m_Uv[i*4] = new Vector2(t.UVx, t.UVy);
			m_Uv[i*4 + 1] = new Vector2(t.UVx + t.UVLen_x, t.UVy);
			m_Uv[i*4 + 2] = new Vector2(t.UVx, t.UVy + t.UVLen_y);
			m_Uv[i*4 + 3] = new Vector2(t.UVx + t.UVLen_x, t.UVy + t.UVLen_y);			
		}
		m_Mesh.vertices = vertices;
		m_Mesh.triangles = triangles;
		m_Mesh.normals = normals;
		m_Mesh.uv = m_Uv;
	}
	
	
	// getting camera's screen limits for moving around
	int CalculateCamLimits() 
	{
            float pixelWidth = Screen.height / 10;   //  480 / 10 = 48
            float pixelHeigth = Screen.width / pixelWidth; // 320/48 = 6.6
            int XCell = Mathf.RoundToInt(pixelHeigth / 2.0f); // 3.3 = 3
            XCell = 10 - XCell;  //  7
            return XCell;
    }

	
	
	public void WashFox()
	{
		// Jumps straight to the closing frames, so the freeze ends after two more ticks; a freeze
		// already in its closing frames is left alone. If called while not frozen, the raised
		// counter carries into the next freeze and shortens it.
		if ( m_frozen_count < m_FreezLimit - 2 )
		{
			m_frozen_count = m_FreezLimit - 2;
		}
	}
	
		
	public void ActivateUmbrella(bool activeState)
	{		
		// The umbrella is created once, on the first call, and parented to the fox at local x =
		// 20.
		if ( !m_UmbrellaTranslate )
		{
			GameObject umbrella = (GameObject)Instantiate(UmbrellaActivePrefab);
			umbrella.transform.parent = gameObject.transform;
			umbrella.transform.localPosition = new Vector3(20.0f, 1.8f, 0.0f);
			m_UmbrellaTranslate = umbrella.transform;
		}
		
		// Moves are relative, along the umbrella's own x axis, not absolute. Calls must therefore
		// alternate true and false: two true calls in a row shift it 40 units.
		if ( activeState ) m_UmbrellaTranslate.Translate(-20, 0, 0);
		else m_UmbrellaTranslate.Translate(20, 0, 0);
	}
}
