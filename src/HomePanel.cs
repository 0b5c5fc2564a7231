/*
 * Animates the home screen on each enable: the title drops in from 5 units above and the buttons
 * slide in from the sides and below, using named iTween moves. Awake stores every rest position
 * once, and OnDisable stops the named tweens and restores those positions. The panel can be
 * disabled mid-animation and still reopen from the same layout.
 */
using UnityEngine;

public class HomePanel : MonoBehaviour {

	public   GameObject Title;
	public   GameObject playButton;
	public   GameObject leaderBoard;
	public   GameObject shareButton;
	public   GameObject rateButton;
	public   GameObject removeAddsButton;

	private Vector3  initialPositionTitle;
	private Vector3 initialPositionPlayButton;
	private Vector3 initialPositionLeaderBoard;
	private Vector3 initialPositionShareButton;
	private Vector3 initialPositionRateButton;
	private Vector3 initialPositionRemoveAddsButton;

	void Awake()
	{
		initialPositionTitle = Title.transform.position;
		initialPositionPlayButton = playButton.transform.position;
		initialPositionLeaderBoard = leaderBoard.transform.position;
		initialPositionShareButton = shareButton.transform.position;
		initialPositionRateButton  = rateButton.transform.position;
		initialPositionRemoveAddsButton = removeAddsButton.transform.position;
	}

	void OnEnable()
	{
		animate("play", playButton ,1.2f , new Vector3(3,0,0 ) );
		animate("title", Title ,1.2f , new Vector3(0,5,0 ) );
		animate("leaderBoard", leaderBoard ,1.2f , new Vector3(-3,0,0 ) );
		animate("rateButton", rateButton ,1.2f , new Vector3(3,-5,0 ) );
		animate("shareButton", shareButton ,1.2f , new Vector3(-3,-5,0 ) );
		// Only the remove-ads button is delayed and spring-eased. It moves for 0.8 s after a 0.4 s
		// delay, so it finishes at 1.2 s, the same moment as the others.
		animate("removeAddsButton", removeAddsButton ,0.8f , new Vector3(-5,0,0 ) , 0.4f  );


	}



	void OnDisable()
	{
		// Tweens are stopped before positions are reset, so a running move cannot drag an object
		// away from its restored rest position.
		iTween.StopByName("play"); 
		iTween.StopByName("title");
		iTween.StopByName("leaderBoard");
		iTween.StopByName("rateButton");
		iTween.StopByName("shareButton");
		iTween.StopByName("removeAddsButton");

		Title.transform.position = initialPositionTitle;
		playButton.transform.position = initialPositionPlayButton;
		leaderBoard.transform.position = initialPositionLeaderBoard;
		shareButton.transform.position = initialPositionShareButton;
		rateButton.transform.position = initialPositionRateButton;
		removeAddsButton.transform.position = initialPositionRemoveAddsButton;
	}

	/// <summary>
	/// The end position is the rest position plus the offset; MoveFrom starts the object there and
	/// returns it to rest over the given time.
	/// </summary>
	void animate(string animName, GameObject objectToAnimate , float time , Vector3 differenceInPosition)
	{

		Vector3 endPosition = objectToAnimate.transform.position + differenceInPosition;

		iTween.MoveFrom (objectToAnimate, iTween.Hash ("name", animName , "position", endPosition, "time", time));
	}


	void animate(string animName, GameObject objectToAnimate , float time , Vector3 differenceInPosition , float delayTime)
	{

		Vector3 endPosition = objectToAnimate.transform.position + differenceInPosition;

		iTween.MoveFrom (objectToAnimate, iTween.Hash ("name", animName , "position", endPosition, "time", time , "delay", delayTime , "easetype", iTween.EaseType.spring));
	}




}
