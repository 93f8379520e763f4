/*
 * Player flight model that reads keyboard and axis input to pitch, roll and yaw the aircraft, set
 * throttle and lift, and then clamp it to the field. Each Update does this only on the instance
 * whose PlayerNumber equals SelectCharacter.StartPlayer. State lives in public statics (gameover,
 * attackMode, speed, positiony, DamageFull, stageclear) that other scripts read or set; ec, for
 * one, follows only while gameover is 0 and attackMode is 1. gameover 0 runs the flight block, 1
 * zeroes speed while the rigidbody falls under gravity, and 2 waits for Enter/Return or a fall
 * below -90. Ground contact comes from groundtrigger.triggered, and low-speed nose hints come from
 * the sensor flags.
 */
using System;

[System.Serializable]
public class moveairplane : UnityEngine.MonoBehaviour
{
    public static System.Single airplaneangley;
    public static System.Int32 gameover;
    public System.Int32 crashforce;
    public static System.Int32 DamageFull;
    public static System.Int32 stageclear;
    /// <summary>
    /// An int, so the pitch angle is truncated each frame (89.7 becomes 89), which decides the &lt;
    /// 90 and &gt; 90 branches below.
    /// </summary>
    public static System.Int32 rotationx;
    public static System.Single rotationy;
    public static System.Single rotationz;
    public static System.Single positionx;
    public static System.Single positionz;
    public static System.Int32 attackMode;
    public System.Single uplift;
    public System.Single pseudogravitation;
    public System.Single rightleftsoft;
    public System.Single rightleftsoftabs;
    public System.Single divesalto;
    public System.Single diveblocker;
    public static System.Int32 Total_Score;
    public static System.Object Total_ScoreTMP;
    public System.Int32 PlayerNumber;
    
    public moveairplane () 
    {
        pseudogravitation = (-0.3F);
    }
    
    /// <summary>
    /// Static initializers run once, when the type is first used; Start later resets positiony to
    /// 700 but leaves speed as it is.
    /// </summary>
    public static System.Single positiony = 700F;
    
    public static System.Single TopSpeed = (1000F);
    
    public static System.Single speed = (700F);
    
    public static System.Int32 Enemy_Left = (5);
    public virtual void Awake () 
    {
        // Boxes the current Total_Score into this object-typed field; later changes to Total_Score
        // do not reach it.
        Total_ScoreTMP = Total_Score;
    }
    
    public virtual void Start () 
    {
        // These are shared statics, so any moveairplane starting clears gameover, attackMode and
        // DamageFull for every script that reads them.
        attackMode = 0;
        gameover = 0;
        positiony = 700;
        UnityEngine.Vector3 pos = transform.position;
        pos.y = positiony;
        transform.position = pos;
        DamageFull = 0;
    }
    
    public virtual void Update () 
    {
        // Instances whose PlayerNumber differs from SelectCharacter.StartPlayer do nothing in
        // Update.
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, PlayerNumber))
        {
            airplaneangley = transform.eulerAngles.y;
            //---------------------------------------------------------------
            //Retry
            if (gameover == 2 && UnityEngine.Input.GetKey("enter") || gameover == 2 && UnityEngine.Input.GetKey("return"))
            {
                gameover = 0;
                rigidbody.useGravity = false;
                transform.position = new UnityEngine.Vector3(0, (1.67F), 0);
                transform.eulerAngles = new UnityEngine.Vector3(0, 0, 0);
            }
            //---------------------------------------------------------------
            if (gameover == 1)
            {
                // Zeroing speed every frame while gameover is 1 also undoes the speed = 700
                // written later in Update by the DamageFull block. The x drift is 0.1 units per
                // second.
                speed = 0;
                UnityEngine.Vector3 pos = transform.position;
                pos.x += ((-UnityEngine.Time.deltaTime) * 0.1F);
                transform.position = pos;
            }
            //---------------------------------------------------------------
            if (stageclear == 2)
            {
                // stageclear 2 is set back to 0 here, so this reset runs once per signal.
                attackMode = 0;
                stageclear = 0;
                positiony = 200;
                speed = 700;
                gameover = 0;
                rigidbody.useGravity = false;
            }
            //---------------------------------------------------------------
            if (UnityEngine.Input.GetButtonDown("Jump"))
                if (attackMode == 0)
                    attackMode = 1;
                else if (attackMode == 1)
                    attackMode = 0;
            //---------------------------------------------------------------
            //Reset flight
            if (UnityEngine.Input.GetKey("f2"))
            {
                // GetKey is true on every frame the key is held, so this reset, and the F3 and F4
                // ones, repeat while the key stays down.
                speed = 500;
                gameover = 0;
                rigidbody.useGravity = false;
            }
            //---------------------------------------------------------------
            //Restart game
            if (UnityEngine.Input.GetKey("f3"))
            {
                positiony = 200;
                speed = 500;
                gameover = 0;
                rigidbody.useGravity = false;
                // LoadLevel takes a build index: F3 loads scene 1, and F4 and the fall check below
                // load scene 2.
                UnityEngine.Application.LoadLevel(1);
            }
            //---------------------------------------------------------------
            if (UnityEngine.Input.GetKey("f4"))
            {
                positiony = 200;
                speed = 500;
                gameover = 0;
                rigidbody.useGravity = false;
                UnityEngine.Application.LoadLevel(2);
            }
            //---------------------------------------------------------------
            //Game Over
            if (gameover == 2)
                if (!(transform.position.y >= (-90)))
                {
                    // With gameover 2, dropping below y = -90 resets the statics and reloads scene
                    // 2, the same as F4.
                    positiony = 200;
                    speed = 500;
                    gameover = 0;
                    rigidbody.useGravity = false;
                    UnityEngine.Application.LoadLevel(2);
                }
            //---------------------------------------------------------------
            if (UnityEngine.Input.GetKey("escape"))
                UnityEngine.Application.Quit();
            //---------------------------------------------------------------
            if (gameover == 0)
            {
                // These values are read before any rotation this frame, so every angle test below
                // uses the attitude at the frame start. Euler angles lie in [0, 360), so a bank of
                // -30 reads as 330.
                rotationx = ((int) transform.eulerAngles.x);
                rotationy = transform.eulerAngles.y;
                rotationz = transform.eulerAngles.z;
                positionx = transform.position.x;
                positiony = transform.position.y;
                positionz = transform.position.z;
                //-----------------------------------------------------------
                if (!(UnityEngine.Input.GetAxis("Vertical") > 0) && !(speed <= 595))
                    transform.Rotate(UnityEngine.Input.GetAxis("Vertical") * UnityEngine.Time.deltaTime * 80, 0, 0);
                //-----------------------------------------------------------
                if (!(UnityEngine.Input.GetAxis("Vertical") <= 0) && !(speed <= 595))
                    transform.Rotate((0.8F - divesalto) * (UnityEngine.Input.GetAxis("Vertical") * UnityEngine.Time.deltaTime * 80), 0, 0);
                //-----------------------------------------------------------
                if (groundtrigger.triggered == 1)
                    transform.Rotate(0, (UnityEngine.Input.GetAxis("Horizontal") * UnityEngine.Time.deltaTime * 30), 0, UnityEngine.Space.World);
                //-----------------------------------------------------------
                if (groundtrigger.triggered == 0)
                    transform.Rotate(0, (UnityEngine.Time.deltaTime * 100) * rightleftsoft, 0, UnityEngine.Space.World);
                //-----------------------------------------------------------
                if (groundtrigger.triggered == 0)
                    transform.Rotate(0, 0, (UnityEngine.Time.deltaTime * 100) * ((1 - rightleftsoftabs) - diveblocker) * UnityEngine.Input.GetAxis("Horizontal") * (-1));
                //-----------------------------------------------------------
                if (!(UnityEngine.Input.GetAxis("Horizontal") > 0) && !(rotationz <= 0) && !(rotationz >= 90))
                    rightleftsoft = (rotationz * (2.2F) / 100) * (-1);
                //-----------------------------------------------------------
                if (!(UnityEngine.Input.GetAxis("Horizontal") < 0) && !(rotationz <= 270))
                    rightleftsoft = (7.92F) - (rotationz * (2.2F) / 100);
                //-----------------------------------------------------------
                if (!(rightleftsoft <= 1))
                    rightleftsoft = 1;
                //-----------------------------------------------------------
                if (!(rightleftsoft >= (-1)))
                    rightleftsoft = (-1);
                //-----------------------------------------------------------
                if (!(rightleftsoft <= (-0.01F)) && !(rightleftsoft >= 0.01F))
                    rightleftsoft = 0;
                //-----------------------------------------------------------
                rightleftsoftabs = UnityEngine.Mathf.Abs(rightleftsoft);
                //-----------------------------------------------------------
                if ((rotationx < 90))
                    divesalto = rotationx / 100F;
                //-----------------------------------------------------------
                if ((rotationx > 90))
                    divesalto = -0.2F;
                //-----------------------------------------------------------
                if ((rotationx < 90))
                    diveblocker = rotationx / 200F;
                else
                    diveblocker = 0;
                //-----------------------------------------------------------
                if (!(rotationz >= 180) && !(UnityEngine.Input.GetAxis("Horizontal") <= 0))
                    transform.Rotate(0, 0, rightleftsoft * UnityEngine.Time.deltaTime * 80);
                //-----------------------------------------------------------
                if (!(rotationz <= 180) && !(UnityEngine.Input.GetAxis("Horizontal") >= 0))
                    transform.Rotate(0, 0, rightleftsoft * UnityEngine.Time.deltaTime * 80);
                //-----------------------------------------------------------
                if (!UnityEngine.Input.GetButton("Horizontal"))
                {
                    // With no Horizontal button, a bank below 135 is rolled back toward 0 and one
                    // above 225 toward 360, at |rightleftsoft| * 100 degrees per second. At zero
                    // bank rightleftsoftabs is 0 and nothing moves.
                    if (!(rotationz >= 135))
                        transform.Rotate(0, 0, (rightleftsoftabs * UnityEngine.Time.deltaTime) * -100);
                    if (!(rotationz <= 225))
                        transform.Rotate(0, 0, (rightleftsoftabs * UnityEngine.Time.deltaTime) * 100);
                }
                //-----------------------------------------------------------
                if (!UnityEngine.Input.GetButton("Vertical") && groundtrigger.triggered == 0)
                {
                    // With no Vertical button and triggered 0, pitch eases toward level at 50
                    // degrees per second: angles in (0, 180) turn negative and those above 180
                    // turn positive.
                    if (rotationx > 0 && rotationx < 180)
                        transform.Rotate(UnityEngine.Time.deltaTime * -50, 0, 0);
                    if (rotationx > 0 && rotationx > 180)
                        transform.Rotate(UnityEngine.Time.deltaTime * 50, 0, 0);
                }
                //-----------------------------------------------------------
                //Travel forward (air speed)
                transform.Translate(0, 0, (speed / 20) * UnityEngine.Time.deltaTime);
                //-----------------------------------------------------------
                //We don't want this movement to feel rigid. So Fire1&Fire2 set up a flag that increases or decreases the speed over time. And of course will not allow you to cross the upper and lower speed limits.
                if (groundtrigger.triggered == 1 && UnityEngine.Input.GetButton("Fire1") && !(speed >= TopSpeed))
                    speed += UnityEngine.Time.deltaTime * 240;
                //-----------------------------------------------------------
                if (groundtrigger.triggered == 1 && UnityEngine.Input.GetButton("Fire2") && !(speed <= 0))
                    speed -= UnityEngine.Time.deltaTime * 240;
                //-----------------------------------------------------------
                if (groundtrigger.triggered == 0 && UnityEngine.Input.GetButton("Fire1") && !(speed >= TopSpeed))
                    speed += UnityEngine.Time.deltaTime * 240;
                //-----------------------------------------------------------
                if (groundtrigger.triggered == 0 && UnityEngine.Input.GetButton("Fire2") && !(speed <= 600))
                    speed -= UnityEngine.Time.deltaTime * 240;
                //-----------------------------------------------------------
                //STOP (No backing)
                if (!(speed >= 0))
                    speed = 0;
                //-----------------------------------------------------------
                if (groundtrigger.triggered == 0 && !UnityEngine.Input.GetButton("Fire1") && !UnityEngine.Input.GetButton("Fire2") && !(speed <= 695) && !(speed >= 705))
                    speed = 700;
                //-----------------------------------------------------------
                if (!UnityEngine.Input.GetButton("Fire1") && !UnityEngine.Input.GetButton("Fire2") && !(speed <= 595) && !(speed >= 700))
                    speed += UnityEngine.Time.deltaTime * 240F;
                //-----------------------------------------------------------
                if (!UnityEngine.Input.GetButton("Fire1") && !UnityEngine.Input.GetButton("Fire2") && !(speed <= 595) && !(speed <= 700))
                    speed -= UnityEngine.Time.deltaTime * 240F;
                //-----------------------------------------------------------
                transform.Translate(0, uplift * UnityEngine.Time.deltaTime / 10F, 0);
                //-----------------------------------------------------------
                uplift = (-700) + speed;
                //-----------------------------------------------------------
                if (groundtrigger.triggered == 1 && !(uplift >= 0))
                    uplift = 0;
                //-----------------------------------------------------------
                if (!(speed >= 595))
                {
                    // Below speed 595 the sensor flags tilt the nose at 20 degrees per second.
                    // Airborne, the aircraft also sinks by pseudogravitation / 10 per second,
                    // which is 0.03 units with the default -0.3.
                    if (sensorfront.qt == 0 && sensorrear.qv == 1)
                        transform.Rotate(UnityEngine.Time.deltaTime * 20, 0, 0);
                    if (sensorfront.qt == 1 && sensorrear.qv == 0)
                        transform.Rotate(UnityEngine.Time.deltaTime * (-20), 0, 0);
                    if (sensorfrontup.qu == 1)
                        transform.Rotate(UnityEngine.Time.deltaTime * (-20), 0, 0);
                    if (groundtrigger.triggered == 0)
                        transform.Translate(0, (pseudogravitation * UnityEngine.Time.deltaTime) / 10F, 0);
                }
                //-----------------------------------------------------------
                //Reset flight
                if (UnityEngine.Input.GetKey("1"))
                {
                    UnityEngine.Vector3 pos = transform.position;
                    // Key 1 moves the aircraft to height 200 at cruise speed and keeps x, z and
                    // rotation.
                    pos.y = 200;
                    transform.position = pos;
                    speed = 700;
                }
            }
            //---------------------------------------------------------------
            //collision out
            if (UnityEngine.Input.GetKey("c"))
                DamageFull = 1;
            //---------------------------------------------------------------
            if (DamageFull == 1)
            {
                // Runs on every frame while DamageFull is 1, and in this file only Start clears
                // it. The forward crashforce push and the downward push are therefore applied
                // again each frame to a rigidbody that now uses gravity.
                rigidbody.AddRelativeForce(0, 0, crashforce);
                gameover = 1;
                rigidbody.useGravity = true;
                rigidbody.AddRelativeForce(0, -10, 0);
                positiony = 200;
                speed = 700;
            }
            //---------------------------------------------------------------
            //Field boundary (Do not run out)
            if (!(transform.position.x < 2000F))
            {
                // As in the flight clamp of ec, only one horizontal axis is clamped per frame.
                UnityEngine.Vector3 pos = transform.position;
                pos.x = 2000;
                transform.position = pos;
            }
            //-------------------------------------------------------
            else if (!(transform.position.x > (-2000F)))
            {
                UnityEngine.Vector3 pos = transform.position;
                pos.x = (-2000F);
                transform.position = pos;
            }
            //-------------------------------------------------------
            else if (!(transform.position.z < 2000F))
            {
                UnityEngine.Vector3 pos = transform.position;
                pos.z = 2000;
                transform.position = pos;
            }
            //-------------------------------------------------------
            else if (!(transform.position.z > (-2000F)))
            {
                UnityEngine.Vector3 pos = transform.position;
                pos.z = (-2000F);
                transform.position = pos;
            }
            //-------------------------------------------------------
            //Altitude limit (The height)
            if (!(positiony <= 2000))
            {
                // Tests the static positiony, which holds this frame's height only when the flight
                // block ran; otherwise it keeps the last value written, such as 200 after a crash.
                UnityEngine.Vector3 pos = transform.position;
                pos.y = 2000;
                transform.position = pos;
            }
            //---------------------------------------------------------------
        }
    }

    public virtual void timeLeft ( System.Single Left ) 
    {
        // !(Left > 0) also holds for NaN, so zero, negative or NaN time loads scene 1.
        if (!(Left > 0))
            UnityEngine.Application.LoadLevel(1);
    }

    public virtual void Main () 
    {
    }
}
