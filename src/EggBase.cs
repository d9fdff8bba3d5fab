using UnityEngine;
using System.Collections;

/// <summary>
/// Script for Egg of all tags, all eggs have same script.
/// Tags are created differently for every tag type.
/// </summary>
[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer), typeof(BoxCollider))]
public class EggBase : MonoBehaviour {
    //Transform reference
    Transform m_Transform;
    //GameController singelton reference
    GameController m_GameContRef;
    /// <summary>
    /// Score  that can be taken from the egg for debuging i.e. actual score obtained from the game are variables af game .
    /// </summary>
    int m_EggRuns;
    bool m_IsFalling;
    Renderer m_Render;
    float m_Speed;
    float m_UpForce; //to add anti gravity in some of the eggs, so they can go up then come down.

    /// <summary>
    /// egg tag:- 0: normal egg, 1: gold Egg, 2: Platinum Egg,
    /// 3: explosive Egg, 4: wicked Egg
    /// </summary>
    int m_EggTag;
    /// <summary>
    /// data like vertices,triangels, uvs,normals.
    /// </summary>
    Mesh m_Mesh;
    MeshFilter m_MeshFilter;
    MeshRenderer m_MeshRenderer;
    /// <summary>
    /// sprite sheet material reference.
    /// </summary>
    public Material SpriteSheet;
    /// <summary>
    /// keeps uv values needed for change of uv of mesh.
    /// will be used to play animation of sprite.
    /// </summary>
    Vector2[] m_Uv;
    /// <summary>
    /// for diciding uv of mesh to be updated.
    /// </summary>
    bool m_Updateing;
    /// <summary>
    /// animation frames to play in a second,
    /// the idea behind managing all fram below is to play only small portion of
    /// large sprite sheet animation.
    /// </summary>
    int m_FramesPerSecond;
    /// <summary>
    /// upper limit of (2D) sprite sheet animation to be play.
    /// </summary>
    int m_FrameLimit;
    //sprite sheet uv distribution
    float m_UVx;
    float m_UVy;
    float m_UV_Len;

    void Awake () {
        m_GameContRef = GameController.GetInstance;
        m_Transform = transform;
        m_Render = gameObject.GetComponent<Renderer>();

        m_MeshFilter = (MeshFilter)GetComponent(typeof(MeshFilter));			
		// Reading .mesh gives this object its own mesh copy, so the quad and UV edits below affect
		// only this egg.
		m_Mesh = m_MeshFilter.mesh;
        
        m_MeshRenderer = (MeshRenderer)GetComponent(typeof(MeshRenderer));
        m_MeshRenderer.renderer.material = SpriteSheet;

        Vector3[] vertices = new Vector3[4];
        vertices[0] = new Vector3(-0.5f, -0.5f, 0);
        vertices[1] = new Vector3(0.5f, -0.5f, 0);
        vertices[2] = new Vector3(-0.5f, 0.5f, 0);
        vertices[3] = new Vector3(0.5f, 0.5f, 0);
            
        m_Mesh.vertices = vertices;

        int[] tri = new int[6];
            
        // Winding 0-2-1 and 2-3-1 is clockwise seen from -Z, the side the normals face, so the
        // quad is visible from there.
        tri[0] = 0;
        tri[1] = 2;
        tri[2] = 1;
            
        tri[3] = 2;
        tri[4] = 3;
        tri[5] = 1;           

        m_Mesh.triangles = tri;
            
        Vector3[] normals = new Vector3[4];
            
        normals[0] = -Vector3.forward;
        normals[1] = -Vector3.forward;
        normals[2] = -Vector3.forward;
        normals[3] = -Vector3.forward;
            
        m_Mesh.normals = normals;
            
        m_Uv = new Vector2[4];
            
        // Vertex order is bottom-left, bottom-right, top-left, top-right; SpriteUpdate fills m_Uv
        // in this same order.
        m_Uv[0] = new Vector2(0, 0);
        m_Uv[1] = new Vector2(1, 0);
        m_Uv[2] = new Vector2(0, 1);
        m_Uv[3] = new Vector2(1, 1);
            
        m_Mesh.uv = m_Uv;
        
        m_Updateing = false;
    }

    void Start () {
        m_EggTag = 0;
        m_FramesPerSecond = 10;
        m_FrameLimit = 2;
        m_UVx = 0f;
        m_UVy = 0.859375f;//will choose egg of particular row
        m_UV_Len = 0.140625f;//for animation need to know the size of scrolling
    }

	/// <summary>
    /// Updates the uv at late update. i.e. sprite animation.
    /// </summary>
    void LateUpdate(){
        // Setting m_Uv entries alone does not change the mesh; the array must be assigned back,
        // done here at most once per frame.
        if(m_Updateing) m_Mesh.uv = m_Uv;

        m_Updateing = false;
    }
    /// <summary>
    /// will trigger when egg will collide into any object. 
    /// Fox is one of the important objects.
    /// </summary>
    /// <param name="hitObject">Hit object.</param>
    void OnTriggerEnter(Collider hitObject){
        if(hitObject.gameObject.tag == "Fox"){ // if fox will hit the egg
        
			//shows splash effect
			m_GameContRef.SFXInit(m_Transform.position.x, m_EggTag,false);
			// While the fox is frozen, no score, lives bonus or freeze applies; only an explosive
			// egg still costs a life.
			if(m_GameContRef.IsFoxFreezed){//game effect when wicked lady attack on fox when he is frezed
				if(m_EggTag == 3){ // explosive egg falls then reduce life to 1
					m_GameContRef.DecrementLives(1);
                    if(m_GameContRef.ReturnLives() == 0) m_GameContRef.BringGameOverPanel();//if lives zero bring game over panel
				}
				// Return early so Reset is not called a second time below.
				Reset();
				return;
			}
            //collission happend with actual fox not with wicked lady.
			if(m_EggTag == 4){//game effect for wicked egg, which will make fox freeze for limited time
				m_GameContRef.SetHenWickedState();
			}else if(m_EggTag == 0){// when fox will catch normal egg, increment his runs and egg hatched
                m_GameContRef.IncrementRuns(m_EggRuns);
                m_GameContRef.IncrementChickenCount(1);//for achivements count
            }else if(m_EggTag == 1){//fox catches gold egg, for that this effect is applied
                m_GameContRef.IncrementRuns(m_EggRuns);
                // The flag is checked first so the multiply timer is started only once while it is
                // active.
                if(!m_GameContRef.ShouldMultiply){
                    m_GameContRef.ShouldMultiply = true;//for multiplying runs in fox game
                    m_GameContRef.StartCoroutine("StartMultiplyRunsTimer");
                }
                m_GameContRef.IncrementGoldCount(1);//for achivements count
            }else if(m_EggTag == 2){// game effect for Platinum egg, so that increase lives of fox up to 3.
                m_GameContRef.IncrementRuns(m_EggRuns);
                // Lives are raised only while below 3, so this never takes them past 3.
                if(m_GameContRef.ReturnLives()<3)m_GameContRef.IncrementLives(1);
			}else{//all conditions are false then increment runs based on egg values
                m_GameContRef.IncrementRuns(m_EggRuns);
            }
               
		}else if(hitObject.gameObject.tag == "Ground"){ //when egg hit ground

			m_GameContRef.SFXInit(m_Transform.position.x, m_EggTag,true); // show effects for explotion or normal
			if(m_EggTag == 3){//decremnet lives when explosive egg reach ground
				m_GameContRef.DecrementLives(1);
				if(m_GameContRef.ReturnLives() == 0) m_GameContRef.BringGameOverPanel();
			}                
		}
        // Any other collider also resets the egg and returns it to the pool.
        Reset();//resetting egg position
    }

    /// <summary>
    /// Adds external forces i.e. makes egg move left and right.
    /// </summary>
    IEnumerator AddExternalForces(){
        yield return new WaitForFixedUpdate();
        //egg antigravity.
        constantForce.force = Vector3.up * m_UpForce;
        yield return new WaitForFixedUpdate();
        //moving egg in left and right direction at constant interval.
        int forceDirection = 1;
        while(m_IsFalling){
            rigidbody.AddForce(Vector3.right*forceDirection*1f);
            yield return new WaitForSeconds(0.1f);
            forceDirection = ~forceDirection;
        }
    }
    /// <summary>
    /// Initiate the properties like downward force , antigravity and tag of egg.
    /// </summary>
    /// <param name="eggTag">Egg tag.</param>
    /// <param name="position">Position.</param>
    public void Initialize(int eggTag, Vector3 position){
        m_EggTag = eggTag;
        // Score is fetched per launch so a reused pooled egg matches its new tag.
        m_EggRuns = m_GameContRef.ReturnScoreOfEgg(m_EggTag);
        m_IsFalling = true;
        // Spawns 1 unit below and 1 unit nearer on Z than the given position.
        m_Transform.position = new Vector3(position.x, position.y - 1f, position.z - 1f);
        rigidbody.useGravity = true;

        //sets the properties of eggs based on tag type.
        if(m_EggTag == 2){
            m_Speed = 1f;
            rigidbody.drag = 0f;
            
            m_FramesPerSecond = 10;
            m_FrameLimit = 2;
            m_UVx = 0f;
            m_UVy = 0.859375f;
        
            StartCoroutine("SpriteUpdate");
            rigidbody.AddForce(Vector3.down * m_Speed, ForceMode.Impulse);
        }else if(m_EggTag == 1){
            m_Speed = 1f;
            rigidbody.drag = 0f;
            
            m_FramesPerSecond = 10;
            m_FrameLimit = 2;
            m_UVx = 0f;
            m_UVy = 0.578125f;
        
            StartCoroutine("SpriteUpdate");
            rigidbody.AddForce(Vector3.down * m_Speed, ForceMode.Impulse);
        }else if(m_EggTag == 3){
            m_Speed = 1f;
            rigidbody.drag = 0f;
            
            m_FramesPerSecond = 10;
            m_FrameLimit = 2;
            m_UVx = 0f;
            m_UVy = 0.71875f;
        
            StartCoroutine("SpriteUpdate");
            rigidbody.AddForce(Vector3.down * m_Speed, ForceMode.Impulse);
        }else if(m_EggTag == 0){
            // Normal eggs get no impulse and drag 5, so they fall slower than the other tags,
            // which get impulse 1 and no drag.
            m_Speed = 0f;
            rigidbody.drag = 5f;
            
            m_FramesPerSecond = 10;
            m_FrameLimit = 2;
            m_UVx = 0f;
            m_UVy = 0.4375f;
        
            StartCoroutine("SpriteUpdate");
            rigidbody.AddForce(Vector3.down * m_Speed, ForceMode.Impulse);
        }else if(m_EggTag == 4){
            m_Speed = 1f;
            rigidbody.drag = 0f;
 
            m_FramesPerSecond = 10;
            m_FrameLimit = 2;
            m_UVx = 0f;
            m_UVy = 0.296875f;
        
            StartCoroutine("SpriteUpdate");
            rigidbody.AddForce(Vector3.down * m_Speed, ForceMode.Impulse);
        }else{
            Debug.LogError("No Such Tag");
        }
    }

    /// <summary>
    /// Reset the egg, i.e. set it to proper position and make it inactive.
    /// </summary>
    void Reset(){
        // Gravity and velocity are cleared so the pooled egg stays still at the default position
        // until Initialize.
        rigidbody.useGravity = false;
        rigidbody.velocity = Vector3.zero;
        m_Transform.position = m_GameContRef.EggDefaultPosition;
        m_GameContRef.EggPoolQueue.Enqueue(gameObject);
        m_IsFalling = false;
        // Stopping by name works because SpriteUpdate is always started by its name string;
        // stopping here keeps a reused egg from running two animations.
        StopCoroutine("SpriteUpdate");
    }

    /// <summary>
    /// Updates the sprite, will change UV of mesh at some time interval.
    /// </summary>
    IEnumerator SpriteUpdate(){
        // Loops until stopped by Reset or by the object being destroyed.
        int frames = 0;        
        while(true){ //not needed loop break, it will break at destroy             
            m_Updateing = true;
           
            // With m_UV_Len 0.140625 and m_FrameLimit 2, x offset alternates 0 and 0.140625, so
            // only two cells of one row are shown.
            float fx_displacement = m_UVx + (m_UV_Len)*frames;
            m_Uv[0] = new Vector2(fx_displacement, m_UVy);
            m_Uv[1] = new Vector2(fx_displacement + m_UV_Len, m_UVy);
            // Each cell is a square m_UV_Len wide and high, starting at (fx_displacement, m_UVy).
            m_Uv[2] = new Vector2(fx_displacement, m_UVy+m_UV_Len);
            m_Uv[3] = new Vector2(fx_displacement + m_UV_Len, m_UVy+m_UV_Len);
           
            // At 10 frames per second each cell is shown for 0.1 s; m_FramesPerSecond must not be
            // zero.
            yield return new WaitForSeconds(1f/m_FramesPerSecond);
            frames++;
            // Wraps frames back to 0, keeping it in the range 0 to m_FrameLimit-1.
            if(frames == m_FrameLimit)frames = 0;
           
        }
    }
}
