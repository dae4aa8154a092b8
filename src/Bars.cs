/*
 * Slides a pair of bars in and out in local space: in Start both bars are pushed 3 units off their
 * placed positions, and Update brings them back at 3 units per second. EndRound, EndGame and
 * StartRound then switch Update to moving the sprite objects instead, at 6 units per second,
 * toward fixed targets.
 */
using UnityEngine;

public class Bars : MonoBehaviour {

	public GameObject topBar;
	public GameObject bottomBar;
	public GameObject topBarSprite;
	public GameObject bottomBarSprite;
	private float speed;
	private Vector3 topEndPos;
	private Vector3 bottomEndPos;
	/// <summary>
	/// No method sets this back to false, so after the first round or game call the bars themselves
	/// stop moving and only the sprites move.
	/// </summary>
	private bool moveSprite;

	// Use this for initialization
	void Start () {
		speed = 3f;
		// The placed positions are saved before the offset so the bars slide back to where they
		// were laid out.
		topEndPos = topBar.transform.localPosition;
		bottomEndPos = bottomBar.transform.localPosition;
		
		var topMov = topBar.transform.localPosition;
		topMov.y += 3f;
		
		var bottomMov = bottomBar.transform.localPosition;
		bottomMov.y -= 3f;
		
		topBar.transform.localPosition = topMov;
		bottomBar.transform.localPosition = bottomMov;
	}
	
	public void EndRound(){
		speed = 6f;
		moveSprite = true;

		// These targets are local positions in the sprites' parent space, not in world space.
		topEndPos = new Vector3 (0f, 2.8f, 0f);
		bottomEndPos = new Vector3 (0f, -2.6f, 0f);
	}

	public void EndGame(){
		speed = 6f;
		moveSprite = true;

		topEndPos = new Vector3 (0f, 4.5f, 0f);
		bottomEndPos = new Vector3 (0f, -6f, 0f);
	}
	
	public void StartRound(){
		speed = 6f;
		moveSprite = true;

		topEndPos = new Vector3 (0f, 6.6f, 0f);
		bottomEndPos = new Vector3 (0f, -7f, 0f);
	}

	// Update is called once per frame
	void Update () {

		if(moveSprite){
			topBarSprite.transform.localPosition = Vector3.MoveTowards(topBarSprite.transform.localPosition, topEndPos, speed * Time.deltaTime);
			bottomBarSprite.transform.localPosition = Vector3.MoveTowards(bottomBarSprite.transform.localPosition, bottomEndPos, speed * Time.deltaTime);
		}
		else{
			topBar.transform.localPosition = Vector3.MoveTowards(topBar.transform.localPosition, topEndPos, speed * Time.deltaTime);
			bottomBar.transform.localPosition = Vector3.MoveTowards(bottomBar.transform.localPosition, bottomEndPos, speed * Time.deltaTime);
		}
	}
}
