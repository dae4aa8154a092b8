/*
 * Ends a round when a wrestler touches it: a Player tag counts as a loss and an Enemy tag as a
 * win, and the wrestler is then hidden.
 */
using UnityEngine;

public class Killbox : MonoBehaviour
{
    public KillboxDelegate killboxDelegate;

    void OnCollisionEnter2D(Collision2D c)
    {
        // Without a delegate a collision does nothing, not even hiding the wrestler.
        if(killboxDelegate == null)
            return;

        if (c.gameObject.tag == "Player" || c.gameObject.tag == "Enemy")
        {
            switch(c.gameObject.tag)
            {
                case "Player" : killboxDelegate.OnYouLose();
                    break;
                case "Enemy": killboxDelegate.OnYouWin();
                    break;
            }

            // Expects the collided object to carry a SumoWrestler component.
            c.gameObject.GetComponent<SumoWrestler>().SetHidden(true);
        }
    }
}
