/*
 * Static values shared across scenes; the menu sets state and marks the first load.
 */
using UnityEngine;

public class GameStats {

	public static bool isLoad = false;
	
	public static int currentLevel = 0;
	public static int lastLast = 1;

	public static int state = 1;
}
