/*
 * Scent-following state. Starting from the ScentWaypoint passed to LoadGameObject, the monster
 * walks node to node along GetNext links. When the chain ends, or no node was given, it waits
 * m_WaitTime seconds in place. It then reports Message_Lost, and the controller returns it to
 * roaming.
 */
using UnityEngine;

public class SearchState : BaseMonsterState {

    private ScentWaypoint _ScentPoint;
    private bool m_OnTrail;

    public float m_Distance = 0.5f;
    public float m_Speed = 6.0f;
    public float m_WaitTime = 2.0f;

    private float m_Timer;

    public SoundTimer _Sound;

    private void Awake() {
        BaseShutdown();
    }

    public override void Initiliase() {
        BaseInitialise();
        m_OnTrail = true;
        m_Timer = 0.0f;
        _Sound.PlaySound();
        // The GameObject's Collider2D stays off while searching and is turned back on in Shutdown.
        gameObject.GetComponent<Collider2D>().enabled = false;
    }

    private void Update() {
        if (m_Active) {
            if (m_OnTrail) {
                FollowTrail();
            }
            else {
                //Wait X amount of seconds
                m_Timer += Time.deltaTime;
                // The controller answers by shutting this state down, so the message is sent once
                // per wait.
                if (m_Timer >= m_WaitTime) {
                    Singleton<MonsterController>.Instance.SendMessage(MonsterController.MonsterMessages.Message_Lost);
                }
            }
        }
    }

    private void FollowTrail() {
        // With no scent node loaded, the state goes straight to the waiting phase.
        if (_ScentPoint == null) {
            m_OnTrail = false;
            m_Timer = 0.0f;
            return;
        }

        Vector3 position = transform.position;
        Vector2 position2D = new Vector2(position.x, position.y);
        position = _ScentPoint.transform.position;
        Vector2 point2D = new Vector2(position.x, position.y);

        if (Vector2.Distance(position2D, point2D) < m_Distance) {
            //Reached the point
            FindNextNode();
        }
        else {
            Singleton<MonsterController>.Instance.CalculateFacing(point2D);
            float newSpeed = m_Speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, _ScentPoint.transform.position, newSpeed);
        }
    }

    private void FindNextNode() {
        if (_ScentPoint != null) {
            // At the last node the trail ends, and the wait timer starts from zero.
            if (_ScentPoint.GetNext() != null)
                _ScentPoint = _ScentPoint.GetNext().gameObject.GetComponent<ScentWaypoint>();
            else {
                m_OnTrail = false;
                m_Timer = 0.0f;
            }
        }
    }

    //Update Calls:
    public bool GetTrailState() { return m_OnTrail; }

    public override void Shutdown() {
        BaseShutdown();
        m_OnTrail = false;
        gameObject.GetComponent<Collider2D>().enabled = true;
    }

    public override void LoadGameObject(GameObject go) {
        // This must be called before Initiliase, and the controller does so each time it enters or
        // restarts this state.
        _ScentPoint = go.GetComponent<ScentWaypoint>();
    }
}
