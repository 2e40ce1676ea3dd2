/*
 * Keeps one static flag, isFire, that any code can read or set.
 */
using UnityEngine;

public class OrbController {
	public static bool isFire;
}
