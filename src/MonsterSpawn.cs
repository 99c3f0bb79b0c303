/*
 * Activates m_Monster m_MonsterSpawnTime seconds after the player first enters this trigger.
 */
using UnityEngine;
using System.Collections;

public class MonsterSpawn : MonoBehaviour {

    private bool m_Spawned;

    public GameObject m_Monster;
    public float m_MonsterSpawnTime = 4.0f;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnTriggerEnter2D (Collider2D col) {
        if (col.gameObject.tag == "Player" && !m_Spawned) {
            // The flag is set before the delay starts, so re-entering during or after the wait
            // does not schedule a second spawn.
            m_Spawned = true;
            StartCoroutine("Spawn");
        }
    }

    IEnumerator Spawn() {
        yield return new WaitForSeconds(m_MonsterSpawnTime);
        m_Monster.SetActive(true);
    }
}
