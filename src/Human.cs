/*
 * Moves the on-foot player. Each physics step turns camera-relative input into local turn and
 * forward values and feeds them to the Animator. While grounded, the animator's root motion moves
 * the body; in the air, gravity is doubled. Entering a car hides the object and parents it to the
 * car's transform. Leaving restores controls, the camera and mini-map target, and the parent saved
 * in Awake.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(CapsuleCollider))]
[RequireComponent(typeof(Animator))]
public class Human : MonoBehaviour
{
    [HideInInspector]
    public Transform t;
    [HideInInspector]
    public GameObject go;
    [HideInInspector]
    public Animator anim;
    [HideInInspector]
    public Rigidbody rb;
    [HideInInspector]
    public EnterExitCar car;

    const float runCycleLegOffset = 0.2f;
    const float movingTurnSpeed = 360F;
    const float stationaryTurnSpeed = 180F;
    const float gravityMultiplier = 2f;
    const float origGroundCheckDistance = 0.3f;
    float turn, forward;
    float groundCheckDistance = origGroundCheckDistance;
    bool isGrounded;
    Vector3 groundNormal, v = new Vector3(1, 0, 1);
    Transform cam;
    Transform parent;


    void Awake()
    {
        t = transform;
        go = t.gameObject;
        // The load-time parent is kept so SetParent can restore it and SetPositionAndRotation can
        // move it.
        parent = t.parent;
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody>();
        // Physics can't tip the capsule; all turning goes through ApplyExtraTurnRotation.
        rb.constraints = RigidbodyConstraints.FreezeRotation;
    }

    void Start()
    {
        cam = Camera.main.transform;
    }

    void FixedUpdate()
    {
        // Scaling the camera's forward by v zeroes its y part, so looking down doesn't shrink
        // forward input.
        Move(CrossPlatformInputManager.GetAxis("Vertical") * Vector3.Scale(cam.forward, v).normalized +
            CrossPlatformInputManager.GetAxis("Horizontal") * cam.right);
    }

    public void SetActive(bool v)
    {
        go.SetActive(v);
    }

    //сделать дочерним объекта t
    public void SetParent(Transform _t = null)
    {
        t.parent = _t != null ? _t : parent;
    }

    public void EnterCar(Transform t = null)
    {
        //если t == null => перемещение через enterExitButton
        car = t != null ? EnterExitManager.GetByName(t.name) : EnterExitManager.currentCar;
        SetActive(false);
        SetParent(car.t);
    }

    public void LeaveCar()
    {
        UI.SetControls(true);
        UI.carControls.SetActive(false);
        MyCamera.SetTarget(Player.t);
        MiniMap.player = Player.t;
        car = null;
        SetActive(true);
        SetParent();
    }

    public bool CarHasName(string name)
    {
        return car != null && car.t.name == name;
    }

    void Move(Vector3 move)
    {
        // Clamping to length 1 stops diagonal input, such as length 1.41 for (1,0,1), from being
        // faster.
        if (move.magnitude > 1f) move.Normalize();
        move = transform.InverseTransformDirection(move);
        CheckGroundStatus();
        move = Vector3.ProjectOnPlane(move, groundNormal);
        // Turn is the local heading angle in radians: input straight to the right gives about 1.57
        // with forward 0.
        turn = Mathf.Atan2(move.x, move.z);
        forward = move.z;

        ApplyExtraTurnRotation();

        if (!isGrounded)
        {
            HandleAirborneMovement();
        }

        UpdateAnimator(move);
    }

    //установка позиции и вращения
    public void SetPositionAndRotation(Vector3 pos, float yRot = -1)
    {
        //если установка позиции вызвана с помощью портала, то изменяем родителя
        if (pos != Vector3.zero)
        {
            // The body is placed by moving the saved parent and zeroing its local offset.
            // Vector3.zero means "keep position", so it can't be used as a target, just as yRot -1
            // can't be set as a rotation.
            parent.position = pos;
            t.localPosition = Vector3.zero;
        }

        //если yRot != -1 => нужно изменить вращение игрока
        if (yRot != -1) t.rotation = Quaternion.Euler(new Vector3(0, yRot, 0));
    }

    void UpdateAnimator(Vector3 move)
    {
        anim.SetFloat("Forward", forward, 0.1f, Time.deltaTime);
        anim.SetFloat("Turn", turn, 0.1f, Time.deltaTime);
        anim.SetBool("OnGround", isGrounded);
        // JumpLeg is +forward when the cycle time plus 0.2, wrapped to 0–1, is under 0.5, else
        // -forward. For example, 0.4 becomes 0.6, which gives -forward.
        if (isGrounded)
            anim.SetFloat("JumpLeg", (Mathf.Repeat(anim.GetCurrentAnimatorStateInfo(0).normalizedTime + runCycleLegOffset, 1) < 0.5f ? 1 : -1) * forward);
        else anim.SetFloat("Jump", rb.velocity.y);
    }

    void HandleAirborneMovement()
    {
        // apply extra gravity from multiplier:
        Vector3 extraGravityForce = (Physics.gravity * gravityMultiplier) - Physics.gravity;
        // With a multiplier of 2, the extra force equals one more Physics.gravity, so the body
        // falls at twice normal gravity.
        rb.AddForce(extraGravityForce);

        // While rising, the ray shrinks to 0.01 so the body isn't grounded just after leaving the
        // ground; falling restores 0.3.
        groundCheckDistance = rb.velocity.y < 0.0F ? origGroundCheckDistance : 0.01F;
    }

    void ApplyExtraTurnRotation()
    {
        // Lerp clamps forward to 0–1, so turning runs at 180 degrees per second times turn when
        // standing and 360 at full forward.
        float turnSpeed = Mathf.Lerp(stationaryTurnSpeed, movingTurnSpeed, forward);
        t.Rotate(0, turn * turnSpeed * Time.deltaTime, 0);
    }

    void CheckGroundStatus()
    {
        if (Physics.Raycast(t.position, Vector3.down, out RaycastHit hitInfo, groundCheckDistance))
        {
            groundNormal = hitInfo.normal;
            isGrounded = true;
            // Root motion is on only when grounded, so the animator moves the body there and
            // physics alone moves it in the air.
            anim.applyRootMotion = true;
        }
        else
        {
            isGrounded = false;
            groundNormal = Vector3.up;
            anim.applyRootMotion = false;
        }
    }
}
