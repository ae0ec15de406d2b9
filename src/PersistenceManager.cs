/*
 * Wraps Unity PlayerPrefs in typed get, set, increment and decrement helpers; building the static
 * instance seeds 0 under "FactUnlocked_" plus the name of each good and bad townsfolk fact that
 * has no stored key yet.
 */
using UnityEngine;
using System;


public class PersistenceManager
{
	public static PersistenceManager Instance{get;private set;}

	static PersistenceManager ()
	{
		Instance = new PersistenceManager();
	}

	public PersistenceManager ()
	{
		Initialize();
	}

	void Initialize()
	{
		foreach(Enums.eTownsfolkGoodFacts goodFact in Enum.GetValues (typeof (Enums.eTownsfolkGoodFacts)))
			SafelySetIntKey("FactUnlocked_"+goodFact.ToString(),0);
		
		// A good fact and a bad fact with the same enum name share one key.
		foreach(Enums.eTownsfolkBadFacts badFact in Enum.GetValues (typeof (Enums.eTownsfolkBadFacts)))
			SafelySetIntKey("FactUnlocked_"+badFact.ToString(),0);
	}
	void SafelySetIntKey(string key, int value)
	{
		// Existing keys are left alone, so values saved in earlier sessions survive each startup.
		if(!PlayerPrefs.HasKey(key))
			SetInt(key,value);
	}

	public int GetInt(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	public void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key,value);
	}

	public void IncInt(string key, int increment = 1)
	{
		// A missing key reads as 0, so the first IncInt on it stores the increment itself.
		PlayerPrefs.SetInt(key,PlayerPrefs.GetInt(key)+increment);
	}

	public void DecInt(string key, int decrement = 1)
	{
		PlayerPrefs.SetInt(key,PlayerPrefs.GetInt(key)-decrement);
	}

	public string GetString(string key)
	{
		return PlayerPrefs.GetString(key);
	}

	public void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key,value);
	}

	public float GetFloat(string key)
	{
		return PlayerPrefs.GetFloat(key);
	}
	
	public void SetFloat(string key, float value)
	{
		PlayerPrefs.SetFloat(key,value);
	}
}
