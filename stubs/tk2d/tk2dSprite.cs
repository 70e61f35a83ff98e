// Stand-in for 2D Toolkit's tk2dSprite: a small working replacement written from the game's calls.
// The sprite collection is not here, so each sprite name gets one stable id, in the order names are first asked for.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : MonoBehaviour {

	static Dictionary<string, int> ids = new Dictionary<string, int>();

	public int spriteId;

	public int GetSpriteIdByName(string spriteName) {
		if (!ids.ContainsKey(spriteName))
			ids[spriteName] = ids.Count;
		return ids[spriteName];
	}
}
