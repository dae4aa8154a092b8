/*
 * Receiver of round outcome notifications, with one method per result.
 */
using UnityEngine;

public interface KillboxDelegate
{
	void OnYouWin();
	void OnYouLose();
}
