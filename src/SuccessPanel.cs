/*
 * Animates the success panel on each enable and shows the progress count. The medal label drops in
 * from above, the buttons slide in from the sides and below, and the remove-ads button arrives
 * last with a delay and a spring ease. Awake records the rest positions once, and OnDisable stops
 * the named tweens and restores those positions. A panel disabled mid-animation therefore reopens
 * from the same layout.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuccessPanel : MonoBehaviour {

	public   Text  textMaxLevelCrossed;
	public   GameObject playButton;
	public   GameObject leaderBoard;
	public   GameObject shareButton;
	public   GameObject rateButton;
	public   GameObject MedalLevelLabel;
	public   GameObject removeAddsButton;
	private Vector3  initialPositionTitle;
	private Vector3 initialPositionPlayButton;
	private Vector3 initialPositionLeaderBoard;
	private Vector3 initialPositionShareButton;
	private Vector3 initialPositionRateButton;
	private Vector3 initialPositionMedalLevelLabelPosition;
	private Vector3 initialPositionRemoveAddsButton;

	void Awake()
	{

		initialPositionPlayButton = playButton.transform.position;
		initialPositionLeaderBoard = leaderBoard.transform.position;
		initialPositionShareButton = shareButton.transform.position;
		initialPositionRateButton  = rateButton.transform.position;
		initialPositionMedalLevelLabelPosition  = MedalLevelLabel.transform.position;
		initialPositionRemoveAddsButton = removeAddsButton.transform.position;

	}

	void OnEnable()
	{
		// Shows the crossed count minus one. getNumberOfLevelsCrossed never returns less than 1,
		// so a stored 5 shows 4 and the lowest value shown is 0.
		textMaxLevelCrossed.text = (LevelLockManager.instance.getNumberOfLevelsCrossed() -1).ToString();
		animate("play", playButton ,1.2f , new Vector3(3,0,0 ) );
		animate("leaderBoard", leaderBoard ,1.2f , new Vector3(-3,0,0 ) );
		animate("rateButton", rateButton ,1.2f , new Vector3(3,-5,0 ) );
		animate("shareButton", shareButton ,1.2f , new Vector3(-3,-5,0 ) );
		animate("medalLevelLabel", MedalLevelLabel ,1.2f , new Vector3( 0,5 ,0) );
		// A 0.4 s delay plus 0.8 s of motion ends at 1.2 s, together with the other tweens.
		animate("removeAddsButton", removeAddsButton ,0.8f , new Vector3(-5,0,0 ) , 0.4f  );
	}



	void OnDisable()
	{
		// Tweens are stopped before the reset, so no running move can shift an object after its
		// rest position is restored.
		iTween.StopByName("play"); 
		iTween.StopByName("medalLevelLabel");
		iTween.StopByName("leaderBoard");
		iTween.StopByName("rateButton");
		iTween.StopByName("shareButton");
		iTween.StopByName("removeAddsButton");
		playButton.transform.position = initialPositionPlayButton;
		leaderBoard.transform.position = initialPositionLeaderBoard;
		shareButton.transform.position = initialPositionShareButton;
		rateButton.transform.position = initialPositionRateButton;
		MedalLevelLabel.transform.position = initialPositionMedalLevelLabelPosition;
		removeAddsButton.transform.position = initialPositionRemoveAddsButton;
	}

	/// <summary>
	/// MoveFrom places the object at rest position plus offset, then moves it back to rest over the
	/// given time.
	/// </summary>
	void animate(string animName, GameObject objectToAnimate , float time , Vector3 differenceInPosition)
	{

		Vector3 endPosition = objectToAnimate.transform.position + differenceInPosition;

		iTween.MoveFrom (objectToAnimate, iTween.Hash ("name", animName , "position", endPosition, "time", time));
	}


	/// <summary>
	/// Adds a start delay and a spring ease to the same move.
	/// </summary>
	void animate(string animName, GameObject objectToAnimate , float time , Vector3 differenceInPosition , float delayTime)
	{

		Vector3 endPosition = objectToAnimate.transform.position + differenceInPosition;

		iTween.MoveFrom (objectToAnimate, iTween.Hash ("name", animName , "position", endPosition, "time", time , "delay", delayTime , "easetype", iTween.EaseType.spring));
	}





}
