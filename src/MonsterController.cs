/*
 * State machine for the monster. Sense components and the states report events through
 * SendMessage, and each handler uses m_CurrentState to decide whether to Shutdown the active
 * BaseMonsterState and Initiliase another. Every switch shuts the old state down first, so it
 * stops acting before the next one starts. _Data carries the last scent object into SearchState,
 * and door hits move the monster to a vent.
 */
using UnityEngine;
using System.Collections;

public class MonsterController : Singleton<MonsterController> {

    public SearchState m_SearchState;
    public ChaseState m_ChaseState;
    public InvestigateState m_InvestigateState;
    public RoamState m_RoamState;
    public AttackState m_AttackState;
    public VictoryState m_VictoryState;

    /// <summary>
    /// Message_Count has no case in SendMessage, so sending it does nothing.
    /// </summary>
    public enum MonsterMessages {
        Message_Smelt = 0,
        Message_Sighted,
        Message_Heard,
        Message_Killed,
        Message_Attack,
        Message_Lost,
        Message_Count
    }

    private enum MonsterState {
        Monster_Search = 0,
        Monster_Chase,
        Monster_Investigate,
        Monster_Roam,
        Monster_Attack,
        Monster_Victory,
        Monster_Count
    }

    /// <summary>
    /// m_CurrentState names the state held in m_State. Each transition sets both, and the handlers'
    /// guards read only the enum.
    /// </summary>
    private MonsterState m_CurrentState;
    private BaseMonsterState m_State;

    public GameObject _InitialWaypoint; //Temporary

	// Use this for initialization
	void Start () {
        // The monster starts by roaming toward _InitialWaypoint; LoadGameObject comes before
        // Initiliase so that RoamState has a target on its first Update.
        m_State = m_RoamState;
        m_CurrentState = MonsterState.Monster_Roam;
        m_State.LoadGameObject(_InitialWaypoint);
        m_State.Initiliase();
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void SendMessage(MonsterMessages msg) {
        switch (msg) {
            case MonsterMessages.Message_Smelt:
                HandleSmell();
                break;
            case MonsterMessages.Message_Sighted:
                HandleSighting();
                break;
            case MonsterMessages.Message_Heard:
                HandleNoise();
                break;
            case MonsterMessages.Message_Killed:
                HandleKilling();
                break;
            case MonsterMessages.Message_Attack:
                HandleAttack();
                break;
            case MonsterMessages.Message_Lost:
                HandleLostPlayer();
                break;
        }
    }

    //Different Response Handling:
    private void HandleSmell() {
        if (m_CurrentState != MonsterState.Monster_Chase && m_CurrentState != MonsterState.Monster_Attack && m_CurrentState != MonsterState.Monster_Victory) {
            // While already searching, a new scent restarts the search only once the current trail
            // has run out; otherwise the smell is ignored.
            if (m_CurrentState == MonsterState.Monster_Search) {
                if (!m_SearchState.GetTrailState()) {
                    m_State.LoadGameObject(_Data);
                    m_State.Initiliase();
                }
                return;
            }

            // Otherwise switches to a fresh search on the scent stored in _Data, so SenseSmell must
            // call LoadGameObject before sending the message.
            m_State.Shutdown();
            m_CurrentState = MonsterState.Monster_Search;
            m_State = m_SearchState;
            m_State.LoadGameObject(_Data);
            m_State.Initiliase();
        }
    }

    private void HandleSighting() {
        // Seeing the player starts a chase from roaming, investigating or searching; an ongoing
        // chase, attack or victory is left alone.
        if (m_CurrentState != MonsterState.Monster_Chase && m_CurrentState != MonsterState.Monster_Attack && m_CurrentState != MonsterState.Monster_Victory && m_CurrentState != MonsterState.Monster_Chase) {
            m_State.Shutdown();
            m_CurrentState = MonsterState.Monster_Chase;
            m_State = m_ChaseState;
            m_State.Initiliase();
        }
    }

    private void HandleNoise() {
        // Noise is acted on only while roaming or investigating. From Investigate the state is
        // re-entered, so it takes the player's new position as its target.
        if (m_CurrentState != MonsterState.Monster_Chase && m_CurrentState != MonsterState.Monster_Attack && m_CurrentState != MonsterState.Monster_Victory && m_CurrentState != MonsterState.Monster_Search) {
            m_State.Shutdown();
            m_CurrentState = MonsterState.Monster_Investigate;
            m_State = m_InvestigateState;
            m_State.Initiliase();
        }
    }

    private void HandleKilling() {
        // A kill overrides every state except Victory, so a repeated kill message does not restart
        // Victory.
        if (m_CurrentState != MonsterState.Monster_Victory) {
            m_State.Shutdown();
            m_CurrentState = MonsterState.Monster_Victory;
            m_State = m_VictoryState;
            m_State.Initiliase();
        }
    }

    private void HandleAttack() {
        // Attack and Lost are taken from any state, with no guard.
        m_State.Shutdown();
        m_CurrentState = MonsterState.Monster_Attack;
        m_State = m_AttackState;
        m_State.Initiliase();
    }

    private void HandleLostPlayer() {
        // No waypoint is loaded here, so RoamState resumes toward whichever point it last held.
        m_State.Shutdown();
        m_CurrentState = MonsterState.Monster_Roam;
        m_State = m_RoamState;
        m_State.Initiliase();
    }

    private GameObject FindNearestVentToplayer () {
        GameObject[] allVents = GameObject.FindGameObjectsWithTag("Ventilation");

        return null;
    }

    //Utility Functions:
    public void LoadGameObject(GameObject go) { _Data = go; }

    /// <summary>
    /// Holds the last object passed to LoadGameObject; the smell handler and HandleVentChange read
    /// it when they start a state.
    /// </summary>
    private GameObject _Data;

    /// <summary>
    /// Faces the larger axis of the offset to the target. From (0,0), a target at (3,-5) has |y|
    /// &gt; |x| with y negative, so it gives Facing_Down; equal magnitudes fall to the vertical
    /// branch.
    /// </summary>
    public void CalculateFacing(Vector2 vec2) {
        Vector2 direction = vec2 - new Vector2(transform.position.x, transform.position.y);
        PlayerFacing face;

        if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y)) {
            if (direction.x >= 0.0f)
                face = PlayerFacing.Facing_Right;
            else
                face = PlayerFacing.Facing_Left;
        }
        else {
            if (direction.y >= 0.0f)
                face = PlayerFacing.Facing_Up;
            else
                face = PlayerFacing.Facing_Down;
        }

        Vector3 angle = transform.eulerAngles;
        // The table is indexed by the facing's integer value, and PlayerController uses the same
        // table.
        angle.z = _DirectionValues[(int)face];
        transform.eulerAngles = angle;
    }

    void OnCollisionEnter2D(Collision2D coll) {
        if (coll.collider.gameObject.tag == "Door") {
            Debug.Log("Collided with " + coll.collider.gameObject.name);
            Door door = coll.collider.gameObject.GetComponent<Door>();
            
            Vector2 top = new Vector2(door.m_TopVent.position.x, door.m_TopVent.position.y);
            Vector2 bottom = new Vector2(door.m_BottomVent.position.x, door.m_BottomVent.position.y);

            // Picks the vent by the monster's side of the door. Above the door's y (or right of
            // its x when YAxisVents is false) it gets the bottom vent; otherwise it gets the top
            // vent.
            if (door.YAxisVents) {
                if (transform.position.y > door.gameObject.transform.position.y)
                    StartCoroutine("HandleVentChange", bottom);
                else
                    StartCoroutine("HandleVentChange", top);
            }
            else {
                if (transform.position.x > door.gameObject.transform.position.x)
                    StartCoroutine("HandleVentChange", bottom);
                else
                    StartCoroutine("HandleVentChange", top);
            }
        }
    }

    /// <summary>
    /// Makes the same vent choice as a collision, but is called when SenseSight meets a door.
    /// </summary>
    public void DoorHit(GameObject go) {
        Debug.Log("Teleport via sight " + go.name);
        Door door = go.GetComponent<Door>();

        Vector2 top = new Vector2(door.m_TopVent.position.x, door.m_TopVent.position.y);
        Vector2 bottom = new Vector2(door.m_BottomVent.position.x, door.m_BottomVent.position.y);

        if (door.YAxisVents) {
            if (transform.position.y > door.gameObject.transform.position.y)
                StartCoroutine("HandleVentChange", bottom);
            else
                StartCoroutine("HandleVentChange", top);
        }
        else {
            if (transform.position.x > door.gameObject.transform.position.x)
                StartCoroutine("HandleVentChange", bottom);
            else
                StartCoroutine("HandleVentChange", top);
        }
    }

    /// <summary>
    /// Started by name through StartCoroutine. While chasing or searching, the state is shut down
    /// so it stops moving the monster. After two seconds the monster is placed at the vent, and
    /// whatever state m_State then holds is reloaded with _Data and restarted. In any other state
    /// the monster is moved at once and the state keeps running.
    /// </summary>
    private IEnumerator HandleVentChange(Vector2 position) {
        if (m_CurrentState == MonsterState.Monster_Chase || m_CurrentState == MonsterState.Monster_Search) {
            m_State.Shutdown();
            yield return new WaitForSeconds(2.0f);
            transform.position = position;
            m_State.LoadGameObject(_Data);
            m_State.Initiliase();
        }
        else
            transform.position = position;
    }

    private float[] _DirectionValues = new float[] {
        0.0f, 180.0f, 90.0f, 270.0f
    };
}
