using UnityEngine;

public class ChaseState : BaseMonsterState {

    public float m_Speed = 5.0f;

    public float m_AttackRange = 1.0f;
    public float m_EscapeRange = 4.0f;

    private void Awake() {
        BaseShutdown();
    }

    // Use this for initialization
    private void Start() {
	}
	
	// Update is called once per frame
	private void Update() {
        if (m_Active) {
            Vector3 position = transform.position;
            Vector2 position2D = new Vector2(position.x, position.y);
            position = Singleton<PlayerController>.Instance.gameObject.transform.position;
            Vector2 player2D = new Vector2(position.x, position.y);

            // Inside attack range it attacks, beyond escape range the player is lost, and in
            // between it closes in. With the defaults 1 and 4, a distance of 2.5 keeps the chase
            // going.
            if (Vector2.Distance(position2D, player2D) < m_AttackRange) {
                //Chasing has been too successful and all danger has past.
                Singleton<MonsterController>.Instance.SendMessage(MonsterController.MonsterMessages.Message_Attack);
            }
            else if (Vector2.Distance(position2D, player2D) > m_EscapeRange) {
                //Player has move out of range and no longer is visible.
                Singleton<MonsterController>.Instance.SendMessage(MonsterController.MonsterMessages.Message_Lost);
            }
            else {
                Singleton<MonsterController>.Instance.CalculateFacing(player2D);
                float newSpeed = m_Speed * Time.deltaTime;
                // Moves straight toward the player's 3D position, and the step is frame-rate
                // independent.
                transform.position = Vector3.MoveTowards(transform.position, position, newSpeed);
            }
            // * Moved in relation to this frame.
        }
	}

    public override void Initiliase() {
        BaseInitialise();
    }

    public override void Shutdown() {
        BaseShutdown();
    }
}
