/*
 * Investigate state. On entry it records the player's current position and plays a sound, then
 * walks the monster there at m_Speed units per second and reports Message_Lost on arrival, which
 * returns the monster to roaming.
 */
using UnityEngine;

public class InvestigateState : BaseMonsterState {

    private Vector2 _Point;
    public float m_Distance = 0.5f;
    public float m_Speed = 5.0f;

    public SoundTimer _Sound;

    private void Awake() {
        BaseShutdown();
    }

    /// <summary>
    /// _Point is where the player was heard; the arrival check compares against it.
    /// </summary>
    public override void Initiliase() {
        BaseInitialise();
        Vector3 playerpos = Singleton<PlayerController>.Instance.gameObject.transform.position;
        _Point = new Vector2(playerpos.x, playerpos.y);
        _Sound.PlaySound();
    }

    private void Update() {
        if (m_Active) {
            Vector3 position = transform.position;
            Vector2 position2D = new Vector2(position.x, position.y);

            // Arrival is judged in x and y only; with m_Distance 0.5, a monster at (1.4, 0) counts
            // as arrived at a point at (1, 0).
            if (Vector2.Distance(position2D, _Point) < m_Distance) {
                //I have reached the desired point
                Singleton<MonsterController>.Instance.SendMessage(MonsterController.MonsterMessages.Message_Lost);
            }
            else {
                Singleton<MonsterController>.Instance.CalculateFacing(_Point);
                float newSpeed = m_Speed * Time.deltaTime;
                // _Point converts to a Vector3 with z of 0, so the monster's z is also moved
                // toward 0.
                transform.position = Vector3.MoveTowards(transform.position, _Point, newSpeed);
            }
        }
    }

    public override void Shutdown() {
        BaseShutdown();
    }
}
