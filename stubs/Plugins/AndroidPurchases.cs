// Stand-in of the Android in-app billing plug-in (a billing service, not rebuilt). It answers unpaid: a purchase
// asked for by the game is recorded and stays unpaid, and a restore finds nothing. Only a test's own call to
// TestMarkBought makes an item bought.
using System.Collections.Generic;
using UnityEngine.StandIn;

public static class AndroidPurchases
{
	static readonly HashSet<string> bought = new HashSet<string>();
	/// <summary>The items the game asked to buy.</summary>
	public static readonly List<string> Requested = new List<string>();
	public static bool Loaded { get; private set; }

	public static void Load() => Loaded = true;
	public static bool HasPurchased(string productId) => Loaded && bought.Contains(productId);
	public static void PurchaseItem(string productId)
	{
		Requested.Add(productId);
		Engine.Note($"[billing] purchase of {productId} asked: not paid");
	}
	public static void RestoreTransactions() => Engine.Note("[billing] restore: nothing bought");

	/// <summary>For a test only: the store now says the item is bought.</summary>
	public static void TestMarkBought(string productId) => bought.Add(productId);
	internal static void Reset() { bought.Clear(); Requested.Clear(); Loaded = false; }
}
