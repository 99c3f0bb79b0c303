/*
 * Monster attack state. Once MonsterController activates it, it plays a sound and waits m_WaitTime
 * seconds, then reports the kill to the controller and marks the player dead.
 */
using UnityEngine;

public class AttackState : BaseMonsterState {

    private float m_WaitTime = 0.5f;
    private float m_Timer = 0.0f;

    public SoundTimer _Sound;

    private void Awake() {
        BaseShutdown();
    }

    // Use this for initialization
    private void Start () {
	}
	
	// Update is called once per frame
	private void Update () {
        if (m_Active) {
            m_Timer += Time.deltaTime;

            if (m_Timer >= m_WaitTime) {
                Execute();
            }
        }
	}

    /// <summary>
    /// Message_Killed moves the controller to VictoryState, which shuts this state down, so Update
    /// stops calling Execute after one run.
    /// </summary>
    private void Execute() {
        Singleton<MonsterController>.Instance.SendMessage(MonsterController.MonsterMessages.Message_Killed);
        Singleton<PlayerController>.Instance.Death();
    }

    public override void Initiliase() {
        BaseInitialise();
        m_Timer = 0.0f;
        _Sound.PlaySound();
    }

    public override void Shutdown() {
        BaseShutdown();
    }
}
