using UnityEngine;

/// <summary>
/// Holds the settings of every level, read from Resources/Levels.json, and the number of the level
/// being played.
/// </summary>
public class LevelManager : MonoBehaviour
{
	public static LevelManager Instance;

	// The level number, 1-based, as ButtonSetup sets it.
	public static int currentLevelIndex = 1;

	[System.Serializable]
	public class LevelDetail
	{
		public float rotationalSpeed;
		public int initialDot;
		public int playingDotLeft;
		public int playingDotRight;
		public int playingDotUp;
		public int playingDotBottom;
		public int initialDirection;
		public bool isDirectionChange;
		public float timeAfterDirectionIsChange;
		public bool isRotationalSpeedChange;
		public float timeAfterRotationalSpeedIsChange;
		public float newRotationalSpeed;
		public bool ChangeRotationOnTap;
		public bool ChangeSpeedOnTap;
	}

	[System.Serializable]
	public class LevelList
	{
		public LevelDetail[] levels;
	}

	private LevelDetail[] levels;

	private void Awake ()
	{
		Instance = this;
		levels = JsonUtility.FromJson<LevelList> (Resources.Load<TextAsset> ("Levels").text).levels;
	}

	public LevelDetail CurrentLevelDetail {
		get { return levels [currentLevelIndex - 1]; }
	}
}
