/*
 * Reports scent objects to MonsterController. The object is stored before the message because the
 * smell handler reads it, and its collider is then disabled.
 */
using UnityEngine;

public class SenseSmell : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D col) {
        if (col.gameObject.tag == "Scent") {
            Debug.Log("I smelt a smell.");
            Singleton<MonsterController>.Instance.LoadGameObject(col.gameObject);
            Singleton<MonsterController>.Instance.SendMessage(MonsterController.MonsterMessages.Message_Smelt);
            col.enabled = false;
        }
	}
}
