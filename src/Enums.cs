/*
 * Game phases in progression order, and the item kinds the shop sells.
 */
using UnityEngine;

/// <summary>
/// The order of these members matters because the walls check the phase with a less-or-equal test
/// against ZoomOut.
/// </summary>
public enum GameStatus{
	Enter,
	Ready,
	ZoomOut,
	Start
}

public enum ShopItemType{
	Heart,
	Jump,
	SuperCoin
}
