using UnityEngine;

public class PlayerInput : Singleton<PlayerInput> 
{
	protected PlayerInput () {} // guarantee this will be always a singleton only - can't use the constructor!
	
	void Start()
	{		
	}
	
	/// <summary>
	/// Input is read only while the player is alive and not busy, so keys pressed during a busy
	/// action are never seen later.
	/// </summary>
	void Update () 
	{
		if ( PlayerController.Instance.IsAlive() && !PlayerController.Instance.IsBusy() )
		{
			HandleInput();	
		}
	}
	
	void HandleInput()
	{
		//Player interact input
		if (Input.GetKeyDown(KeyCode.Space))
			PlayerController.Instance.Interact();
		
		// Footsteps start only on the frame a movement key goes down; holding a key afterwards
		// does not restart the sound.
		if ( Input.GetKeyDown (KeyCode.A) || Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.W) )
		{
			PlayerAnimationController.Instance.Walking();
			Footsteps.Instance.Play();
		}
		
		
		/*----------- MOVEMENT STATES ----------*/
		//Player in "Run" state
		if (Input.GetKeyDown(KeyCode.LeftShift) )
		{
			PlayerController.Instance.SetRunFlag(true);
			Breathing.Instance.Play();
		}
		
		//Player in "Walk" state
		if (Input.GetKeyUp(KeyCode.LeftShift) )
		{
			PlayerController.Instance.SetRunFlag(false);
			Breathing.Instance.Stop();
		}
		
		//Player in "Strafe" state
		if (Input.GetKey(KeyCode.Q) )
			PlayerController.Instance.Strafe(true);

		//Player in "Strafe" state
		if (Input.GetKey(KeyCode.E) )
			PlayerController.Instance.Strafe(false);
		/*---------------------------------------*/
		
		
		
		/*-------------- MOVEMENT ---------------*/
		// Only one direction is handled per frame; a held movement key skips the key release check below
		if (Input.GetKey(KeyCode.W) )
		{
			PlayerController.Instance.Movement ( PlayerFacing.Facing_Up );
			return;
		}
		else if (Input.GetKey(KeyCode.S) )
		{
			PlayerController.Instance.Movement ( PlayerFacing.Facing_Down );
			return;
		}
		
		else if (Input.GetKey(KeyCode.A) )
		{
			PlayerController.Instance.Movement ( PlayerFacing.Facing_Left );
			return;
		}
		else if (Input.GetKey(KeyCode.D) )
		{
			PlayerController.Instance.Movement ( PlayerFacing.Facing_Right );
			return;
		}
		/*---------------------------------------*/
		
		if ( Input.GetKeyUp (KeyCode.A) || Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.S) || Input.GetKeyUp(KeyCode.W) )
		{
			PlayerAnimationController.Instance.Idle();
			Footsteps.Instance.Stop();
		}
	}
}
