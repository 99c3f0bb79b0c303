using UnityEngine;

/// <summary>
/// Terminal state; once active it does nothing and nothing moves the monster out of it.
/// </summary>
public class VictoryState : BaseMonsterState {

    private void Awake() {
        BaseShutdown();
    }

    // Use this for initialization
    public override void Initiliase() {
        BaseInitialise();
	}

    // Update is called once per frame
    private void Update()
    {
        if (m_Active) {
        }
	}

    public override void Shutdown()
    {
        BaseShutdown();
    }
}
