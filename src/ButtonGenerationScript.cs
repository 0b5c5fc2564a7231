/*
 * Lays out the level buttons evenly on a circle around parentPanel and keeps each one's locked or
 * unlocked look in step with the progress count from LevelLockManager. On the first OnEnable,
 * Initialization clones levelButton totalLevels times, then names, labels, rotates and places each
 * clone and stores it in myLevels. Later enables reread each stored button's name to recover its
 * number and toggle its text, lock and Button component. Both the refresh loop and
 * ButtonSetup.clickMe parse the "Level - Button N" name written here, so that format must not
 * change.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ButtonGenerationScript : MonoBehaviour {

	public   int         totalLevels = 10;
	public   float       radius = 1f;
	public   float       levelButtonWidth = 1f;
	public   float       levelButtonHeight = 1f;
	public   GameObject  levelButton;
	public   GameObject  parentPanel;
	public   Sprite      levelLockSprite;
	public   bool        once = false;

	public static   ButtonGenerationScript instance;

	public   List<GameObject> myLevels = new List<GameObject>();

	void Start()
	{
		instance = this;
	}

	void OnEnable()
	{
		// Clears any rotation left on this object, so the circle reopens at its starting angle.
		transform.eulerAngles = Vector3.zero;

		// Only this instance's first enable builds buttons. Later enables just refresh locks on
		// myLevels, which then holds totalLevels entries.
		if(!once)
		{
			once = true;
			Initialization();
		}
		else
		{
			for (int i = 0; i < totalLevels; i++) {

				string str = myLevels[i].name;
				// Skips the 15-character "Level - Button " prefix set in Initialization; "Level -
				// Button 7" leaves "7".
				string numberText = str.Substring(15 , str.Length - 15);
				numberText = numberText.Trim();
				int levelNumber = int.Parse(numberText);

				ButtonSetup buttonSetup = myLevels[i].GetComponent<ButtonSetup>();
				// A level is open when its number is at most the crossed count. With a count of 3,
				// levels 1 to 3 are playable and level 4 and up show the lock.
				if(levelNumber <= LevelLockManager.instance.getNumberOfLevelsCrossed())
				{
					buttonSetup.myText.SetActive(true);
					buttonSetup.myButton.enabled = true;

					buttonSetup.myLock.SetActive(false);
				}
				else
				{                                  
					buttonSetup.myButton.enabled = false;

					buttonSetup.myText.SetActive(false);
					buttonSetup.myLock.SetActive(true);                                   
				}	
			}		
		}

	}

	void Initialization()
	{
		parentPanel.transform.rotation = Quaternion.identity;
		// Angle step between neighbouring buttons; with 10 levels it is 36 degrees.
		float eachLevelDifference = 360.0f / totalLevels;
		float startingAngle = 0;

		for(int i =0 ; i < totalLevels ; i++)
		{
			GameObject newLevel = (GameObject)Instantiate(levelButton);
			// Buttons are numbered downward: i = 0 gets level totalLevels and the last clone gets
			// level 1.
			newLevel.name = "Level - Button " +( totalLevels  - i );
			myLevels.Add(newLevel);

			Button button = newLevel.GetComponent<Button>();

			if(totalLevels - i > LevelLockManager.instance.getNumberOfLevelsCrossed())
			{
				Transform  levelLock = newLevel.transform.GetChild(1);
				// startingAngle equals i times the step here, so the lock and the number child are
				// turned by the same angle the button is placed at.
				levelLock.eulerAngles  =new Vector3( levelLock.eulerAngles.x, levelLock.eulerAngles.y, levelLock.eulerAngles.z + startingAngle);

				newLevel.transform.GetChild(0).gameObject.SetActive(false);
				button.enabled = false;
			}
			else
			{
				newLevel.transform.GetChild(1).gameObject.SetActive(false);
			}


			Transform levelNumber = newLevel.transform.GetChild(0);
			levelNumber.eulerAngles  =new Vector3( levelNumber.eulerAngles.x, levelNumber.eulerAngles.y, levelNumber.eulerAngles.z + startingAngle);

			Text levelNumberText = levelNumber.gameObject.GetComponent<Text>();

			levelNumberText.text = string.Empty + (totalLevels  - i);

			Vector3 pos;
			pos = new Vector3 ();

			RectTransform rt = newLevel.GetComponent<RectTransform>();
			rt.sizeDelta = new Vector2(levelButtonWidth , levelButtonHeight);

			// Button i sits at angle i times the step on a circle of the given radius around the
			// panel. With 10 levels and radius 2, i = 1 lands 36 degrees round, at about (1.62,
			// 1.18).
			pos.x = Mathf.Cos( i * eachLevelDifference * Mathf.Deg2Rad) * radius;
			pos.y = Mathf.Sin(i * eachLevelDifference * Mathf.Deg2Rad) * radius ;
			pos.z = 0;
			newLevel.transform.position = pos + parentPanel.transform.position;

			// SetParent keeps the world position just assigned, because Unity keeps world
			// placement by default when reparenting.
			newLevel.transform.SetParent(parentPanel.transform);
			newLevel.SetActive(true);

			startingAngle += eachLevelDifference;
		
		}
	}
}
