/*
 * Turns finger drags on an on-screen touchpad into camera pitch and yaw, and fires a projectile
 * when the shoot button is touched. Update schedules waiting one second later on every frame.
 * Waiting only acts while time is not paused and the static missionclicked flag is true. Drag
 * movement scaled by 0.2 builds up in rotationX and rotationY, which are clamped and applied on
 * top of the yaw captured in Start. Start looks up the touchpad, button and camera by name, so it
 * must run before waiting.
 */
using UnityEngine;

public class SmoothMouseLook : MonoBehaviour
{

    /// <summary>
    /// Accumulated pitch in degrees, clamped with minimumY and maximumY.
    /// </summary>
    private float rotationX = 0f;
    public static float offsetX=0;
    [HideInInspector]
    public float rotationY=0f;
    public static float offsetY=0;
    public float SenXMult, SenYMult;
    public float sensitivity = 4f;
    [HideInInspector]
    public float sensitivityAmt = 4f;
    public float minimumX = -360F;
    public float maximumX = 360F;
    public float minimumY = -85F;
    public float maximumY = 85F;
    public float smoothSpeed = 0.35f;
    private Quaternion originalRotation;
    private Transform myTransform;
    private float turnX=1f;

    float ydiff;
    float inity;
    float xdiff;
    float initx;
    float dummyx;
    float dummyy;
    private Vector3 speed = new Vector3 (0.0f, 1.0f, 0.0f);
    bool onpress;

    private float turnY= 1f;
    void Awake ()
    {
        gamemanager = GameObject.Find ("GameManager");
    }

    GameObject gamemanager;

    void Start ()
    {
        shootbutton = GameObject.Find ("shoot-button").GetComponent<GUITexture> ();
        righttouchpad = GameObject.Find ("touchpad").GetComponent<GUITexture> ();
		missionclicked = true;
        turnX = 0f;
        turnY = 0f;        
        cam = GameObject.Find ("Main Camera");
        if (rigidbody)
            rigidbody.freezeRotation = true;
        myTransform = transform;
        originalRotation = myTransform.localRotation;
		// Keeps only the main camera's yaw, so the accumulated angles start from zero pitch and
		// roll.
		originalRotation.eulerAngles = new Vector3(0, Camera.main.transform.eulerAngles.y, 0);
        sensitivityAmt = sensitivity;
      
    }
    
    public GameObject rocketPrefab;
    public Transform barrelEnd;
    public GUITexture shootbutton;
    public GameObject gun;
    void Update ()
    {
        // Each frame queues another delayed call, so touch handling runs one second behind the
        // input.
        Invoke ("waiting", 1f);
    }
	public static bool missionclicked;
    private GameObject cam;

    public GUITexture righttouchpad;
    void waiting ()
    {
        if (Time.timeScale != 0 && missionclicked == true) {
            // Reset first, so a pass with no touch on the pad adds no rotation.
            turnX = turnY = 0f;
            foreach (Touch touch in Input.touches) {
                if (righttouchpad.GetScreenRect().Contains(touch.position)) {
                    if (touch.phase == TouchPhase.Began) {
                        onpress = true;
                        inity = touch.position.y;
                        initx = touch.position.x;
                    }
               
                    if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) {
                        // A stationary finger has zero delta and takes the else branch, which
                        // yields zero turn.
                        if (touch.deltaPosition.y > 0 || touch.deltaPosition.y < 0 || touch.deltaPosition.x > 0 || touch.deltaPosition.x < 0) {
                            if (onpress) {
                                // Example: a finger moving from x=100 to x=150 since the last pass
                                // gives xdiff=50 and turnY=10 degrees of yaw.
                                xdiff = touch.position.x - initx;
                                initx = touch.position.x;
                                ydiff = touch.position.y - inity;
                                inity = touch.position.y;
                                // Vertical movement drives pitch. It is subtracted from rotationX
                                // below, so an upward drag lowers the pitch angle.
                                turnX = ydiff * 0.2f;
                                turnY = xdiff * 0.2f;
                            }
                        } else {
                            turnX = ydiff * 0f;
                            turnY = xdiff * 0f;
                        }
                    }
               
          
                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
                        onpress = false;
                        turnX = 0f;
                        turnY = 0f;
                    }
                }
             
                if (shootbutton.GetScreenRect().Contains(touch.position)) {
                    if (touch.phase == TouchPhase.Began) { 
                        gun.GetComponent<Animation>().Play ("shoot");
                        // The animation plays on every press, but a projectile spawns only with
                        // bullets left and time at normal speed.
                        if (GameManager.bulletcount > 0 && Time.timeScale == 1) {
                            GameObject rocket = Instantiate (rocketPrefab, barrelEnd.position, barrelEnd.rotation) as GameObject;
                            if (rocket) {
                                SoundController.Static.playgunshot ();
                                rocket.rigidbody.AddForce (barrelEnd.forward * 20000);
                                GameManager.instance.ReduceBullets ();
                            }
                        }
                    }
                }
            }
          
            transform.localEulerAngles += new Vector3(turnX, turnY, 0f);
            rotationX -= turnX;	
            rotationY += turnY;
         
            rotationX = ClampAngle(rotationX, minimumY, maximumY);
            rotationY = ClampAngle(rotationY, minimumX, maximumX);

    

            // Sets the absolute rotation from the stored yaw plus the accumulated angles,
            // replacing the incremental change made above.
            transform.eulerAngles = originalRotation.eulerAngles + new Vector3(rotationX, rotationY, 0);
           
        }
    }
    public static float ClampAngle(float angle, float min, float max)
    {
        // C# % keeps the sign, so 370 becomes 10 and -370 becomes -10. Mathf.Clamp then bounds the
        // result, so 100 with limits -85 and 85 returns 85.
        angle = angle % 360;
        if ((angle >= -360F) && (angle <= 360F))
        {
            if (angle < -360F)
            {
                angle += 360F;
            }
            if (angle > 360F)
            {
                angle -= 360F;
            }
        }
		return Mathf.Clamp(angle, min, max);
    }

    void OnGUI ()
    {
      
     
    }
}
