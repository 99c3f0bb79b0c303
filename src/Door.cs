/*
 * A door the player toggles by interacting. Its open flag sets both the sprite and whether its
 * collider is a solid blocker or a pass-through trigger, and MonsterController uses its two vent
 * transforms to move the monster past it.
 */
using UnityEngine;

public class Door : Interactable {

    public bool m_Open;
    public Sprite _OpenImage;
    public Sprite _ClosedImage;

    public Transform m_TopVent;
    public Transform m_BottomVent;

    /// <summary>
    /// When true, the monster's side of the door is judged on the y axis; otherwise it is judged on
    /// the x axis.
    /// </summary>
    public bool YAxisVents = true;

	// Use this for initialization
	void Start () {
        if (m_Open) {
            gameObject.GetComponent<SpriteRenderer>().sprite = _OpenImage;
            gameObject.GetComponent<Collider2D>().isTrigger = true;
        }
        else {
            gameObject.GetComponent<SpriteRenderer>().sprite = _ClosedImage;
            gameObject.GetComponent<Collider2D>().isTrigger = false;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public override void OnInteract() {
        if (m_Open) {
            gameObject.GetComponent<Collider2D>().isTrigger = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = _ClosedImage;
            m_Open = false;
        }
        else {
            gameObject.GetComponent<Collider2D>().isTrigger = true;
            gameObject.GetComponent<SpriteRenderer>().sprite = _OpenImage;
            m_Open = true;
        }
    }
}
