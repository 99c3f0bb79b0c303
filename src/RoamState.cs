/*
 * Roaming behaviour: the monster walks from waypoint to waypoint by following each Waypoint's
 * GetNext link. After every m_TeleportTime seconds of roaming, it jumps to a random child of
 * m_AllWaypoints and carries on from there.
 */
using UnityEngine;

public class RoamState : BaseMonsterState {

    public GameObject m_RoamPoint;
    public GameObject m_AllWaypoints;

    public float m_Distance = 0.5f;
    public float m_Speed = 2.0f;
    public float m_TeleportTime = 15.0f;

    private float m_Timer;

    private void Awake() {
        BaseShutdown();
    }

    // Use this for initialization
    public override void Initiliase() {
        BaseInitialise();
        // Resetting here gives each return to roaming a fresh teleport countdown, while
        // m_RoamPoint is kept unless LoadGameObject changes it.
        m_Timer = 0.0f;
	}
	
	// Update is called once per frame
	private void Update() {
        if (m_Active) {
            Vector3 position = transform.position;
            Vector2 position2D = new Vector2(position.x, position.y);
            position = m_RoamPoint.transform.position;
            Vector2 roam2D = new Vector2(position.x, position.y);

            if (Vector2.Distance(position2D, roam2D) < m_Distance) {
                FindNextWaypoint();
            }
            else {
                Singleton<MonsterController>.Instance.CalculateFacing(roam2D);
                float newSpeed = m_Speed * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, m_RoamPoint.transform.position, newSpeed);
            }

            // The timer runs on every active frame, whether moving or arriving; with the default
            // of 15, a teleport follows 15 seconds of roaming.
            m_Timer += Time.deltaTime;
            if (m_Timer >= m_TeleportTime) {
                Teleport();
            }
        }
	}

    private void FindNextWaypoint() {
        m_RoamPoint = m_RoamPoint.GetComponent<Waypoint>().GetNext().gameObject;
    }

    public override void Shutdown() {
        BaseShutdown();
    }

    public override void LoadGameObject(GameObject go) { 
        m_RoamPoint = go;
    }

    private void Teleport () {
        // Random.Range with ints excludes the upper bound, so with 5 children the index runs from
        // 0 to 4.
        int child = Random.Range(0, m_AllWaypoints.transform.childCount);
        m_RoamPoint = m_AllWaypoints.transform.GetChild(child).gameObject;
        transform.position = m_RoamPoint.transform.position;
        m_Timer = 0.0f;
    }
}
