/*
 * Monster sight trigger: a player entering it reports a sighting, and a door entering it sends the
 * monster through that door's vents.
 */
using UnityEngine;

public class SenseSight : MonoBehaviour {

    private float m_Timer = 0.0f;
    private float m_ReTele = 1.0f;

    void Update() {
        m_Timer += Time.deltaTime;
    }

    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.tag == "Player")
            Singleton<MonsterController>.Instance.SendMessage(MonsterController.MonsterMessages.Message_Sighted);

        if (col.gameObject.tag == "Door") {
            // Door use is limited to once per m_ReTele seconds since the last use, or since the
            // start.
            if (m_Timer >= m_ReTele) {
                Singleton<MonsterController>.Instance.DoorHit(col.gameObject);
                m_Timer = 0.0f;
            }
        }
    }
}
