/*
 * Holds static tables that map each character enum value to a display name and to a role phrase,
 * filled once by the static constructor. It also reports whether the device language is
 * Portuguese.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public static class Strings
{
	/// <summary>
	/// Both tables get entries for the same twelve characters; indexing them with any other value
	/// throws KeyNotFoundException.
	/// </summary>
	public static Dictionary<Enums.eCharacters, string> CHARACTERS_NAMES;
	public static Dictionary<Enums.eCharacters, string> CHARACTERS_ROLES;
	public static Dictionary<Type, String> BOSSES_NAMES;
	
	static Strings()
	{
		CHARACTERS_ROLES = new Dictionary<Enums.eCharacters, string>();
		// Indexer assignment overwrites a repeated key instead of throwing as Add would.
		CHARACTERS_ROLES[Enums.eCharacters.Butcher] = "butcher";
		CHARACTERS_ROLES[Enums.eCharacters.BestFriend] = "victim's best friend";
		CHARACTERS_ROLES[Enums.eCharacters.Driver] = "victim's driver";
		CHARACTERS_ROLES[Enums.eCharacters.Lover] = "victim's lover";
		CHARACTERS_ROLES[Enums.eCharacters.LoversHusband] = "victim's lover's husband";
		CHARACTERS_ROLES[Enums.eCharacters.Madmen] = "madmen";
		CHARACTERS_ROLES[Enums.eCharacters.Newsman] = "newsman";
		CHARACTERS_ROLES[Enums.eCharacters.Player] = "detective";
		CHARACTERS_ROLES[Enums.eCharacters.PoliceOfficer] = "police officer";
		CHARACTERS_ROLES[Enums.eCharacters.Priest] = "priest";
		CHARACTERS_ROLES[Enums.eCharacters.Secretary] = "victim's secretary";
		CHARACTERS_ROLES[Enums.eCharacters.Wife] = "victim's wife";
		
		CHARACTERS_NAMES = new Dictionary<Enums.eCharacters, string>();
		CHARACTERS_NAMES[Enums.eCharacters.Butcher] = "David";
		CHARACTERS_NAMES[Enums.eCharacters.BestFriend] = "Richard";
		CHARACTERS_NAMES[Enums.eCharacters.Driver] = "Morgan";
		CHARACTERS_NAMES[Enums.eCharacters.Lover] = "Anne";
		CHARACTERS_NAMES[Enums.eCharacters.LoversHusband] = "Roger";
		CHARACTERS_NAMES[Enums.eCharacters.Madmen] = "Madmen";
		CHARACTERS_NAMES[Enums.eCharacters.Newsman] = "Syd";
		CHARACTERS_NAMES[Enums.eCharacters.Player] = "James";
		CHARACTERS_NAMES[Enums.eCharacters.PoliceOfficer] = "John";
		CHARACTERS_NAMES[Enums.eCharacters.Priest] = "Nicholas";
		CHARACTERS_NAMES[Enums.eCharacters.Secretary] = "Ms. White";
		CHARACTERS_NAMES[Enums.eCharacters.Wife] = "Claire";
	}
	
	private static SystemLanguage Language
	{
		get
		{
			// Read from Unity on each access; nothing is cached here.
			return Application.systemLanguage;
		}
	}
	public static bool Portugues
	{
		get
		{
			// Only the Portuguese value counts; every other language, including unknown, gives
			// false.
			return Language == SystemLanguage.Portuguese;
		}
	}
}
