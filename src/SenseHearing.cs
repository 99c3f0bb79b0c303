/*
 * Forwards any object tagged "Sound" that enters this trigger to MonsterController as a heard
 * noise.
 */
using UnityEngine;

public class SenseHearing : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.tag == "Sound") {
            Debug.Log("HEARD THE PLAYER");
            Singleton<MonsterController>.Instance.SendMessage(MonsterController.MonsterMessages.Message_Heard);
        }
    }
}
