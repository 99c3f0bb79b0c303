/*
 * Common base for monster states: MonsterController calls Shutdown on the active state and
 * Initiliase on the next, and subclasses act in Update only while m_Active is set.
 */
using UnityEngine;

public abstract class BaseMonsterState : MonoBehaviour {

    protected bool m_Active;
    protected bool m_Complete;
    protected bool m_Failed;

    public abstract void Initiliase();
    public abstract void Shutdown();
    
    public bool IsActive() { return m_Active; }
    public bool IsComplete() { return m_Complete; }
    public bool HasFailed() { return m_Failed; }

    protected void BaseInitialise() {
        m_Active = true;
        m_Complete = false;
        m_Failed = false;
    }

    protected void BaseShutdown() {
        m_Active = false;
    }

    /// <summary>
    /// These are empty by default, so the controller can pass data to any state, and only states
    /// that override them use it.
    /// </summary>
    public virtual void RecordStateMemory() {}
    public virtual void LoadTransform(Transform trans) {}
    public virtual void LoadVector2(Vector2 vec2) {}
    public virtual void LoadGameObject(GameObject go) {}
}
