/*
 * Collects a wrestler's five movement components at Awake and toggles them by exact type name,
 * either one at a time or all together. Get returns the first component whose type name matches,
 * or null. DisableAllScripts instead turns off each component's Unity enabled flag, which stops
 * its Update calls and is separate from the EnableMovement flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class MovementManager : MonoBehaviour
{
    public List<Movement> movementComponents;

    private void Awake()
    {
        // Filled in Awake, before any Start method runs, in a fixed order: walk, jump, daze, bow,
        // push.
        movementComponents = new List<Movement>();

        movementComponents.Add(gameObject.GetComponent<WalkMovement>());
        movementComponents.Add(gameObject.GetComponent<JumpMovement>());
        movementComponents.Add(gameObject.GetComponent<DazeMovement>());
        movementComponents.Add(gameObject.GetComponent<BowMovement>());
		movementComponents.Add(gameObject.GetComponent<PushMovement>());
    }
	/* Gets the component by Name
	 *
    */
	public Movement Get(string movementComponentName)
	{
		foreach (var movementComponent in movementComponents)
		{
			// Matches on the full type name, such as "JumpMovement"; a namespaced type would need
			// its namespace in the argument.
			if (movementComponent.GetType().ToString() == movementComponentName)
			{
				return movementComponent;
			}
		}

		return null;
	}

    /* Enable components by name
     * 
    */
    public void Enable(string movementComponentName)
    {
        foreach (var movementComponent in movementComponents)
        {
            if (movementComponent.GetType().ToString() == movementComponentName)
            {
                // Every matching entry is enabled, not just the first.
                movementComponent.EnableMovement(true);	
            }
        }
    }

    public void Disable(string movementComponentName)
    {
        foreach (var movementComponent in movementComponents)
        {
            if (movementComponent.GetType().ToString() == movementComponentName)
            {
				movementComponent.EnableMovement(false);
            }
        }
    }

    public void EnableAll()
    {
		foreach (var movementComponent in movementComponents)
        {
			movementComponent.EnableMovement(true);
        }
    }

    public void DisableAll()
    {
		foreach (var movementComponent in movementComponents)
        {
			movementComponent.EnableMovement(false);
        }
    }

    // Deactivate these movement scripts
    public void DisableAllScripts()
    {
       gameObject.GetComponent<WalkMovement>().enabled = false;
       gameObject.GetComponent<JumpMovement>().enabled = false;
       gameObject.GetComponent<DazeMovement>().enabled = false;
       gameObject.GetComponent<BowMovement>().enabled = false;
       gameObject.GetComponent<PushMovement>().enabled = false;
    }
}
