/*
 * Each frame, Update sets the horizontal speed from the device tilt, turns the sprite toward the
 * tilt, steps any running colour fade and switches the jump animations on vertical speed.
 * ChangeSpriteRed, ChangeSpriteBlue and ChangeSpriteYellow set the tag that the platform scripts
 * read to decide which colour of platform is solid, and start a fade toward that colour. Facing is
 * stored only as the sign of the x scale, which PickUpFruit and PlayerTongue read, and the code
 * here changes it only while the tongue is idle. Touching a KillBox ends the run: it stops the
 * music, fruit spawning and background scrolling and shows the UI panels.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public enum PlayerStatus
    {
        Idle,

        MovLeft,

        MovRight
    }
    public Animator animator;
    public Animator animatorOjos;

    public PlayerStatus _Status;
    /// <summary>
    /// Speed limits for MoveLeft and MoveRight, in units per second.
    /// </summary>
    float SpeedLeftIni = -8;
    float SpeedRightIni = 8;

    public enum ColorsStatus
    {
        Green,

        Red,

        Blue,

        Yellow,

        GreenToBlue,

        GreenToRed,

        GreenToYellow,
    }

    /// <summary>
    /// Green and Red are resting states. Each of the three GreenTo values is a fade that Update
    /// advances every frame until both moving channels reach their targets, and it then switches to
    /// Blue, Red or Yellow.
    /// </summary>
    public ColorsStatus _ColorStatus;
    public SpriteRenderer rend;
    public SpriteRenderer boca;
    /// <summary>
    /// The colour changes by this amount per frame per channel, so fade time depends on frame rate;
    /// at 0.01 a channel needs 100 frames to go from 0 to 1.
    /// </summary>
    public float DeltaColor = 0.01f;

    public float moveSpeed;
    private Rigidbody2D myRigidBody;

    public GameManager theGameManager;

    public GameObject PlataformaRoja;
    public GameObject PlataformaVerde;

    public UIManager theUIManager;

    /// <summary>
    /// SpeedNow carries the horizontal speed built up across MoveLeft and MoveRight calls, and
    /// Speed is its limit.
    /// </summary>
    float Speed;
    float SpeedNow;

    //Referencias
    public GameObject _Scroll;
    public GameObject _ScrollSky;
    public GameObject _ScrollPlantas;
    public GameObject _ScrollLieanas;
    public GameObject _ScrollArbol;
    public GameObject _ScrollNube;

    public GameObject MusicaFondo;
    public GameObject Musicapajaros;

    public Color ColorNow;

    public ContentSound contentSound;

    void Start()
    {
        myRigidBody = GetComponent<Rigidbody2D>();
        rend = gameObject.GetComponent<SpriteRenderer>();
        GetComponent<SpriteRenderer>().color = Color.green;
        ColorNow = Color.green;

        Speed = SpeedLeftIni;

    }

    void Update()
    {

        AcelerometerMove();

        // ======================================
        // Movimientos que interrumpen la animacion de cabeza
        switch (_Status)
        {
            case PlayerStatus.Idle:
                break;
            case PlayerStatus.MovLeft:
                // MovLeft lowers Speed by 0.01 per frame but never below 0, and MovRight raises it
                // up to SpeedRightIni.
                Speed -= 0.01f;
                if(Speed <0)
                {
                    Speed = 0;
                }
                break;
            case PlayerStatus.MovRight:
                Speed += 0.01f;
                if (Speed > SpeedRightIni)
                {
                    Speed = SpeedRightIni;
                }
                break;
            default:
                break;
        }
        // ======================================

        // Cambios de color
        switch (_ColorStatus)
        {
            case ColorsStatus.Green:
                break;
            case ColorsStatus.Red:
                break;
            
            //===================
            case ColorsStatus.GreenToBlue:
                // From pure green at DeltaColor 0.01, green stops at 0.746 after about 26 frames
                // while blue needs 100 frames to reach 1, so the fade lasts about 100 frames.
                ColorNow.g -= DeltaColor;
                ColorNow.b += DeltaColor;
                ColorNow.r = 0.1058f;
                if(ColorNow.g <= 0.746f)
                {
                    ColorNow.g = 0.746f;
                }
                if(ColorNow.b >= 1)
                {
                    ColorNow.b = 1;
                }
                // These exact equality checks work because the clamps above write the limit values
                // exactly.
                if(ColorNow.g == 0.746f && ColorNow.b == 1)
                {
                    _ColorStatus = ColorsStatus.Blue;
                }
                // Body and mouth sprites are tinted together.
                GetComponent<SpriteRenderer>().color = ColorNow;
                boca.color = ColorNow;
                break;
            
            //=============
            case ColorsStatus.GreenToRed:
                // From pure green, red rises and green falls over 100 frames at 0.01. Any fade
                // starts from whatever ColorNow holds, which need not be green.
                ColorNow.r += DeltaColor;
                ColorNow.g -= DeltaColor;
                ColorNow.b = 0;
                if(ColorNow.g <=0)
                {
                    ColorNow.g = 0;
                }
                if(ColorNow.r >=1)
                {
                    ColorNow.r = 1;
                }
                if(ColorNow.g == 0 && ColorNow.r ==1)
                {
                    _ColorStatus = ColorsStatus.Red;
                }
                GetComponent<SpriteRenderer>().color = ColorNow;
                boca.color = ColorNow;

                break;
            //================================
            case ColorsStatus.GreenToYellow:
                // From pure green only red has to climb, since green is already at 1.
                ColorNow.r += DeltaColor;
                ColorNow.g += DeltaColor;
                ColorNow.b = 0;
                if(ColorNow.g >= 1)
                {
                    ColorNow.g = 1;
                }
                if(ColorNow.r >=1)
                {
                    ColorNow.r = 1;
                }
                if(ColorNow.g == 1 && ColorNow.r == 1)
                {
                    _ColorStatus = ColorsStatus.Yellow;
                }
                GetComponent<SpriteRenderer>().color = ColorNow;
                boca.color = ColorNow;
                break;
            default:
                break;
        }
        // ======================================

        if(myRigidBody.velocity.y >1 )
        {
            // Above 1 the jump animations turn on and below 1 they turn off, while exactly 1
            // leaves both animator bools unchanged.
            animator.SetBool("IsJumping", true);
            animatorOjos.SetBool("OjosArriba", true);

        }
        if (myRigidBody.velocity.y <1)
        {
            animator.SetBool("IsJumping", false);
            animatorOjos.SetBool("OjosArriba", false);

        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        // Each of the six scroll objects below must carry a ScrollBackground component.
        if (other.gameObject.tag == "KillBox")
        {
            GetComponent<ManagerAudio>().Play();
            Musicapajaros.GetComponent<ManagerAudio>().Play();
            MusicaFondo.GetComponent<ManagerAudio>().Stop();
            theUIManager.ActivatePanels();
            // This flag is static, so it is shared by all FruitSpawn code rather than one spawner.
            FruitSpawn.spawnedAllowed = false;
            _Scroll.GetComponent<ScrollBackground>().IsWork = false;
            _ScrollSky.GetComponent<ScrollBackground>().IsWork = false;
            _ScrollPlantas.GetComponent<ScrollBackground>().IsWork = false;
            _ScrollLieanas.GetComponent<ScrollBackground>().IsWork = false;
            _ScrollArbol.GetComponent<ScrollBackground>().IsWork = false;
            _ScrollNube.GetComponent<ScrollBackground>().IsWork = false;

        }
    }


    /// <summary>
    /// Horizontal speed is tilt × moveSpeed at any frame rate. For example, tilt 0.3 with moveSpeed
    /// 16.67 gives about 5 units per second. The ±0.09 dead zone only decides which way the player
    /// faces.
    /// </summary>
    void AcelerometerMove() 
    {
        //======================================
        // movimientoPlayer = xAxis * velocidad
        myRigidBody.velocity = new Vector2(Input.acceleration.x * moveSpeed, myRigidBody.velocity.y);
        // Tilt within ±0.09 leaves the facing as it was.
        if (Input.acceleration.x < -0.09f)
        {

            MovingLeft();
        }

        else if (Input.acceleration.x > 0.09f)
        {

            MovingRight();
        }

    }
    public void MoveLeft()
    { 
        switch (_Status)
        {
            case PlayerStatus.Idle:
                Speed = SpeedLeftIni;
                // The double minus adds acceleration.x × frame time × 80. With tilt -0.5 at 0.02 s
                // this adds -0.8 per call, so from 0 SpeedNow reaches the -8 limit after 10 calls
                // and is clamped there.
                SpeedNow -= - Input.acceleration.x * Time.smoothDeltaTime * 80;
                if(SpeedNow < Speed)
                {
                    SpeedNow = Speed;
                }
                // Only the horizontal component is replaced, and vertical speed is left to
                // physics.
                myRigidBody.velocity = new Vector2(SpeedNow, myRigidBody.velocity.y);

                Vector3 tmp = transform.localScale;
                if (GetComponent<PlayerTongue>().Status == PlayerTongue.StatusTongue.Idle)
                {
                    tmp.x = -0.7f;
                    transform.localScale = tmp;
                }
                break;
            case PlayerStatus.MovLeft:
                break;
            case PlayerStatus.MovRight:
                break;
            default:
                break;
        }
        // ======================================
    }

    public void MoveRight()
    {
        switch (_Status)
        {
            case PlayerStatus.Idle:
                Speed = SpeedRightIni;
                // Adds tilt × frame time × 80, clamped from above at 8.
                SpeedNow += Input.acceleration.x * Time.smoothDeltaTime * 80;
                if (SpeedNow > Speed)
                {
                    SpeedNow = Speed;
                }
                myRigidBody.velocity = new Vector2(SpeedNow, myRigidBody.velocity.y);

                Vector3 tmp = transform.localScale;
                if (GetComponent<PlayerTongue>().Status == PlayerTongue.StatusTongue.Idle)
                {
                    tmp.x = 0.7f;
                    transform.localScale = tmp;
                }
                break;
            case PlayerStatus.MovLeft:
                break;
            case PlayerStatus.MovRight:
                break;
            default:
                break;
        }
        // ======================================
    }


    void MovingRight()
    {
        switch (_Status)
        {
            case PlayerStatus.Idle:
                // Facing is written as a fixed ±0.7 scale, and it is skipped while the tongue is
                // out.
                Vector3 tmp = transform.localScale;
                if (GetComponent<PlayerTongue>().Status == PlayerTongue.StatusTongue.Idle)
                {
                    tmp.x = 0.7f;
                    transform.localScale = tmp;
                }
                break;
            case PlayerStatus.MovLeft:
                break;
            case PlayerStatus.MovRight:
                break;
            default:
                break;
        }
        // ======================================
    }

    void MovingLeft()
    {
        switch (_Status)
        {
            case PlayerStatus.Idle:
                Vector3 tmp = transform.localScale;
                if (GetComponent<PlayerTongue>().Status == PlayerTongue.StatusTongue.Idle)
                {
                    tmp.x = -0.7f;
                    transform.localScale = tmp;
                }
                break;
            case PlayerStatus.MovLeft:
                break;
            case PlayerStatus.MovRight:
                break;
            default:
                break;
        }
        // ======================================
    }

    public void SetVelocityZero()
    {
        // Keeps vertical speed and sets the horizontal speed to 0.01, a small positive value
        // rather than 0.
        myRigidBody.velocity = new Vector2(0.01f, myRigidBody.velocity.y);
        
    }

    public void ChangeSpriteRed()
    {
        // These tag strings must match the ones the platform scripts compare against.
        transform.gameObject.tag = "Rojo";
        _ColorStatus = ColorsStatus.GreenToRed;

    }
    public void ChangeSpriteBlue()
    {
        transform.gameObject.tag = "Azul";
        _ColorStatus = ColorsStatus.GreenToBlue;
    }
    public void ChangeSpriteYellow()
    {
        transform.gameObject.tag = "Amarillo";
        _ColorStatus = ColorsStatus.GreenToYellow;
    }

    public void ResetPlayer()
    {
        // Resets only the tongue; colour, tag and velocity are left unchanged.
        GetComponent<PlayerTongue>().ResetAnims();

    }
}
