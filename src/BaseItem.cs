using UnityEngine;

/// <summary>
/// One item of a decoration or food table. A locked item stays locked until SaveData unlocks it
/// for good through PlayerPrefs.
/// </summary>
public class BaseItem
{
	public string prefsKey;
	public bool lockedAtStart;

	public BaseItem(string prefsKey, bool lockedAtStart)
	{
		this.prefsKey = prefsKey;
		this.lockedAtStart = lockedAtStart;
	}

	/// <summary>
	/// True while the item is locked.
	/// </summary>
	public bool ValidateItem()
	{
		return lockedAtStart && PlayerPrefs.GetInt(prefsKey, 0) == 0;
	}

	public void SaveData()
	{
		PlayerPrefs.SetInt(prefsKey, 1);
	}
}
