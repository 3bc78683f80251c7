// Stand-in for the coupon server's client (not the real service): GetPromoCode hands out the next
// code of the asked value from promo-codes.txt beside the program, each code once, and an empty
// string when none is left. The codes handed out are remembered in promo-issued.txt in the
// persistent-data folder, as the server would remember them.
using System;
using System.IO;
using UnityEngine;

public class DordarioService
{
	public string GetPromoCode (string value)
	{
		string issued = Path.Combine (Application.persistentDataPath, "promo-issued.txt");
		string given = File.Exists (issued) ? File.ReadAllText (issued) : "";
		foreach (string line in File.ReadAllLines (Path.Combine (AppContext.BaseDirectory, "promo-codes.txt"))) {
			string[] parts = line.Split (' ');
			if (parts.Length == 2 && parts [0] == value && !given.Contains (parts [1] + "\n")) {
				File.AppendAllText (issued, parts [1] + "\n");
				return parts [1];
			}
		}
		return "";
	}
}
