/*
 * Wraps the PlayerPrefs keys for mission status, last airplane and city, and purchase receipts,
 * each with a default when nothing is stored; fuel is read from TGMediation's reward count
 * instead.
 */
using UnityEngine;

public class PlayerPrefsHelper
{
	/// <summary>
	/// The key joins the airplane and mission names with an underscore, so each airplane keeps
	/// separate progress per mission; the status is stored as its int value.
	/// </summary>
	public static void SetMissionStatus(string airplaneName, string missionName, MissionStatus status)
	{
		PlayerPrefs.SetInt(airplaneName + "_" + missionName, (int) status);
	}

	public static MissionStatus GetMissionStatus(string airplaneName, string missionName)
	{
		// Missions with no saved status read as locked.
		return ((MissionStatus) PlayerPrefs.GetInt(airplaneName + "_" + missionName, (int) MissionStatus.Locked));
	}

	public static void SetLastAirplane(string airplaneGroupName, string airplaneName)
	{
		PlayerPrefs.SetString("LASTPLAYEDGROUP", airplaneGroupName);
		PlayerPrefs.SetString("LASTPLAYEDAIRPLANE", airplaneName);
	}
	
	public static string GetLastAirplaneGroup()
	{
		return PlayerPrefs.GetString("LASTPLAYEDGROUP", string.Empty);
	}
	
	public static string GetLastAirplane()
	{
		return PlayerPrefs.GetString("LASTPLAYEDAIRPLANE", "ailerontrainner");
	}

	public static void SetLastCity(string city)
	{
		PlayerPrefs.SetString("LASTCITY", city);
	}
	
	public static string GetLastCity()
	{
		return PlayerPrefs.GetString("LASTCITY", "newyork");
	}

	public static int GetFuel()
	{
		return TGMediation.GetRewardCount();
	}

	/// <summary>
	/// Stored under the bundle id plus "_receipt"; GetItemReceipt returns an empty string when none
	/// is saved.
	/// </summary>
	public static void SetItemReceipt(string bundleId, string receipt)
	{
		PlayerPrefs.SetString(bundleId + "_receipt", receipt);
	}

	public static string GetItemReceipt(string bundleId)
	{
		return PlayerPrefs.GetString(bundleId + "_receipt", string.Empty);
	}
}
