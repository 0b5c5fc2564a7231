/*
 * Stores the player's progress count in PlayerPrefs under "LEVELS-CROSSED-NEW", always written
 * through EncryptionHandler64.Encrypt and read through EncryptionHandler64.Decrypt, and exposes it
 * through a static instance.
 */
using UnityEngine;

public class LevelLockManager : MonoBehaviour {

	public static LevelLockManager instance;

	void Awake()
	{
		instance = this;
	}


	void Start()
	{
		// A fresh install starts at 1.
		if(!PlayerPrefs.HasKey("LEVELS-CROSSED-NEW"))
		{
			PlayerPrefs.SetString("LEVELS-CROSSED-NEW" , EncryptionHandler64.Encrypt("1")); 			
		}

		// Migrate the old unencrypted progress key
		if(PlayerPrefs.HasKey("LEVELS-CROSSED"))
		{
			// The old integer key is copied into the new key and then deleted, so this step runs
			// once. Values above 51 are reset to 1 first.
			if(PlayerPrefs.GetInt("LEVELS-CROSSED") > 51)
				PlayerPrefs.SetInt("LEVELS-CROSSED" , 1);
			
			PlayerPrefs.SetString("LEVELS-CROSSED-NEW" , EncryptionHandler64.Encrypt(PlayerPrefs.GetInt("LEVELS-CROSSED").ToString()));
			PlayerPrefs.DeleteKey("LEVELS-CROSSED");
		}
	}

	public long getNumberOfLevelsCrossed()
	{
		// Stored values of zero or less read as 1, so callers always get at least 1.
		if(EncryptionHandler64.Decrypt(PlayerPrefs.GetString("LEVELS-CROSSED-NEW")) <= 0)
		{			
			return 1 ;
		}
		return EncryptionHandler64.Decrypt(PlayerPrefs.GetString("LEVELS-CROSSED-NEW"));
	}

	public void setNumberOfLevelsCrossed(long crossedLevel)
	{ 
		// Counts above 51 are stored as 1, the same rule the migration in Start uses.
		if(crossedLevel > 51)
			PlayerPrefs.SetString("LEVELS-CROSSED-NEW" , EncryptionHandler64.Encrypt("1"));
		else
			PlayerPrefs.SetString("LEVELS-CROSSED-NEW" , EncryptionHandler64.Encrypt(crossedLevel.ToString()));
	}
}
