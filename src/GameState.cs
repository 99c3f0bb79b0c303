/*
 * Polls the player each frame and changes scene once: it loads build index 2 when the player dies,
 * or index 0 after CompleteZone reports completion.
 */
using UnityEngine;

public class GameState : Singleton<GameState> {

    public float m_WaitTime = 2.0f;

    private bool m_Restart;

    private bool m_Title;
    private bool m_Complete;

    private AsyncOperation _async;

	// Use this for initialization
	void Start () {
        m_Restart = false;
        m_Title = false;
        m_Complete = false;
	}
	
	// Update is called once per frame
	void Update () {
        // These flags make each scene load happen once. Complete also clears the player's alive
        // flag, so m_Title is what keeps later frames from taking the restart branch.
        if (!m_Restart && !m_Title) {
            if (!Singleton<PlayerController>.Instance.IsAlive()) {
                Restart();
                m_Restart = true;
            }
            if (m_Complete) {
                Singleton<PlayerController>.Instance.Complete();
                Title();
                m_Title = true;
            }
        }
	}

    public void GameComplete() {
        m_Complete = true;
    }

    private void Restart() {
        Application.LoadLevel(2);
    }

    private void Title() {
        Application.LoadLevel(0);
    }

    private void LeavingGameScene() {
        DestroyImmediate(GameObject.Find("Player"));
        DestroyImmediate(GameObject.Find("Monster"));
    }
}
