using System.Collections.Generic;

/// <summary>
/// Builds the item tables. Keys are "0", "1", ... in grid order; in each table the first two
/// items are free and the rest locked.
/// </summary>
public static class DataProvider
{
	/// <summary>
	/// Items at index FreeItems and above get the locked flag, so raising this frees more items in
	/// every table.
	/// </summary>
	const int FreeItems = 2;

	public static Dictionary<string, BaseItem> GetGlassDictionary()
	{
		return GetDictionary("Glass", 8);
	}

	public static Dictionary<string, BaseItem> GetUmbrellaDictionary()
	{
		return GetDictionary("Umbrella", 4);
	}

	public static Dictionary<string, BaseItem> GetGlassFruitDictionary()
	{
		return GetDictionary("GlassFruit", 4);
	}

	public static Dictionary<string, BaseItem> GetStrawsDictionary()
	{
		return GetDictionary("Straw", 4);
	}

	public static Dictionary<string, BaseItem> GetPowderDictionary()
	{
		return GetDictionary("Powder", 4);
	}

	public static Dictionary<string, BaseItem> GetBurgerDictionary()
	{
		return GetDictionary("Burger", 4);
	}

	public static Dictionary<string, BaseItem> GetFriesDictionary()
	{
		return GetDictionary("Fries", 4);
	}

	public static Dictionary<string, BaseItem> GetCupCakeDictionary()
	{
		return GetDictionary("CupCake", 4);
	}

	/// <summary>
	/// A count at or below FreeItems gives a table with no locked items.
	/// </summary>
	static Dictionary<string, BaseItem> GetDictionary(string category, int count)
	{
		Dictionary<string, BaseItem> items = new Dictionary<string, BaseItem>();
		for (int i = 0; i < count; i++)
		{
			// Names join the category and the index, e.g. "Glass3". With count 4, keys "2" and "3"
			// get the locked flag.
			items.Add(i.ToString(), new BaseItem(category + i, i >= FreeItems));
		}
		return items;
	}
}
