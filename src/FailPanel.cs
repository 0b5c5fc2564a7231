/*
 * Slides the fail panel's play, leaderboard, rate and share buttons in from offset positions each
 * time the panel is enabled, using named iTween moves. When the panel is disabled, it stops those
 * moves and puts the buttons back where they rested. Awake records those rest positions once,
 * before any tween runs.
 */
using UnityEngine;

public class FailPanel : MonoBehaviour {

	public   GameObject playButton;
	public   GameObject leaderBoard;
	public   GameObject shareButton;
	public   GameObject rateButton;
	public   GameObject  failText;
	private Vector3  initialPositionTitle;
	private Vector3 initialPositionPlayButton;
	private Vector3 initialPositionLeaderBoard;
	private Vector3 initialPositionShareButton;
	private Vector3 initialPositionRateButton;
	private Vector3 initialPositionRemoveAddsButton;
	private Vector3 initialPositionfailText;

	void Awake()
	{

		initialPositionPlayButton = playButton.transform.position;
		initialPositionLeaderBoard = leaderBoard.transform.position;
		initialPositionShareButton = shareButton.transform.position;
		initialPositionRateButton  = rateButton.transform.position;

	}

	void OnEnable()
	{
		// Each offset is where the object starts relative to its rest position: play enters from 3
		// units right, and rate from 3 right and 5 down.
		animate("play", playButton ,1.2f , new Vector3(3,0,0 ) );
		animate("leaderBoard", leaderBoard ,1.2f , new Vector3(-3,0,0 ) );
		animate("rateButton", rateButton ,1.2f , new Vector3(3,-5,0 ) );
		animate("shareButton", shareButton ,1.2f , new Vector3(-3,-5,0 ) );



	}



	void OnDisable()
	{
		// Stopping the named tweens first keeps a half-finished move from overwriting the
		// positions restored below, so the next enable animates toward the true rest positions.
		iTween.StopByName("play"); 
		iTween.StopByName("leaderBoard");
		iTween.StopByName("rateButton");
		iTween.StopByName("shareButton");
		iTween.StopByName("removeAddsButton");
	
		playButton.transform.position = initialPositionPlayButton;
		leaderBoard.transform.position = initialPositionLeaderBoard;
		shareButton.transform.position = initialPositionShareButton;
		rateButton.transform.position = initialPositionRateButton;

	}

	/// <summary>
	/// MoveFrom jumps the object to its current position plus the offset, then moves it back to
	/// where it was over the given time.
	/// </summary>
	void animate(string animName, GameObject objectToAnimate , float time , Vector3 differenceInPosition)
	{

		Vector3 endPosition = objectToAnimate.transform.position + differenceInPosition;

		iTween.MoveFrom (objectToAnimate, iTween.Hash ("name", animName , "position", endPosition, "time", time));
	}


	/// <summary>
	/// Same move, but it waits delayTime seconds first and uses a spring ease.
	/// </summary>
	void animate(string animName, GameObject objectToAnimate , float time , Vector3 differenceInPosition , float delayTime)
	{

		Vector3 endPosition = objectToAnimate.transform.position + differenceInPosition;

		iTween.MoveFrom (objectToAnimate, iTween.Hash ("name", animName , "position", endPosition, "time", time , "delay", delayTime , "easetype", iTween.EaseType.spring));
	}



	void animatePunchScale(string animName, GameObject objectToAnimate , float time , Vector3 differeceInPosition)
	{

	
		Vector3 endPosition = objectToAnimate.transform.position;

		iTween.PunchScale (objectToAnimate, iTween.Hash ("name", animName , "amount", endPosition, "time", time));
	}






}
