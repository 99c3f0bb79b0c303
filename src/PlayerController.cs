/*
 * Player movement and interaction singleton. Movement turns the player to a facing and moves along
 * its local up axis, Strafe moves along local x, and SetRunFlag picks the speed both use. Interact
 * casts a line in the facing direction and triggers the Interactable it hits. Death and Complete
 * both clear the alive flag that GameState polls.
 */
using UnityEngine;

public class PlayerController : Singleton<PlayerController> {

    public float m_Speed = 2.0f;
    public float m_InteractDistance = 1.0f;

    private PlayerFacing m_Direction;
    private bool m_Busy;
    private bool m_Alive = true;
    private bool m_RunFlag;

    public float m_WalkSpeed = 4.0f;
    public float m_RunSpeed = 7.0f;

    // Use this for initialization
    private void Start () {
        m_Alive = true;
        m_RunFlag = false;
        // This overrides the inspector value of m_Speed, so the player begins at walking speed.
        m_Speed = m_WalkSpeed;
	}
	
	// Update is called once per frame
	private void Update () {
        Vector3 forward = transform.forward;
        switch (m_Direction) {
            case PlayerFacing.Facing_Up:
                forward.y += m_InteractDistance;
                break;
            case PlayerFacing.Facing_Down:
                forward.y -= m_InteractDistance;
                break;
            case PlayerFacing.Facing_Left:
                forward.x -= m_InteractDistance;
                break;
            case PlayerFacing.Facing_Right:
                forward.x += m_InteractDistance;
                break;
        }

        // This line is drawn only in the editor's Scene view and has no effect on play.
        Debug.DrawRay(transform.position, forward * m_InteractDistance);
    }

    public void Movement(PlayerFacing facing) {
        if (facing != m_Direction)
            HandleFacing(facing);

        // Translate works in local space by default, so once HandleFacing has rotated the player,
        // moving along y moves in the faced direction.
        transform.Translate(0, m_Speed * Time.deltaTime, 0);
    }

    public void Strafe(bool left) {
        if (left)
            transform.Translate(-m_Speed * Time.deltaTime, 0, 0);
        else
            transform.Translate(m_Speed * Time.deltaTime, 0, 0);
    }

    private void HandleFacing(PlayerFacing facing) {
        Vector3 angle = transform.eulerAngles;
        angle.z = _DirectionValues[(int)facing];
        transform.eulerAngles = angle;
        m_Direction = facing;
    }

    public void Interact() {
        // The line runs m_InteractDistance units from the player's position in the facing
        // direction; from (2, 3) facing up with distance 1, it ends at (2, 4).
        Vector2 start = new Vector2(0, 0);
        start.x = transform.position.x;
        start.y = transform.position.y;
        Vector2 end = start;

        switch (m_Direction) {
            case PlayerFacing.Facing_Up:
                end.y += m_InteractDistance;
                break;
            case PlayerFacing.Facing_Down:
                end.y -= m_InteractDistance;
                break;
            case PlayerFacing.Facing_Left:
                end.x -= m_InteractDistance;
                break;
            case PlayerFacing.Facing_Right:
                end.x += m_InteractDistance;
                break;
        }


        // 256 is passed as the layer mask, so only colliders on the layers it selects can be hit.
        RaycastHit2D hit = Physics2D.Linecast(start, end, 256);
        if (hit) {
            Debug.Log("Interactive Object in range!");
            hit.transform.gameObject.GetComponent<Interactable>().OnInteract();
        }
        else
            Debug.Log("Nothing to interact with.");
    }

    public bool IsAlive() { return m_Alive; }

    public void Death() { m_Alive = false; }

    public bool IsBusy() { return m_Busy; }

    /// <summary>
    /// Completion also clears m_Alive; GameState tells it apart from death through its own
    /// completion flag.
    /// </summary>
    public void Complete() { m_Alive = false; }

    public void SetRunFlag(bool state) {
        m_RunFlag = state;
        if (m_RunFlag)
            m_Speed = m_RunSpeed;
        else
            m_Speed = m_WalkSpeed;
    }

    public bool IsRunning() { return m_RunFlag; }

    float[] _DirectionValues = new float[] { 
        0.0f, 180.0f, 90.0f, 270.0f
    };
}
