/*
 * Offers the built-in UI Shadow effect under its own component menu entry.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Bellalin {
	[AddComponentMenu("UI/Bellalin UI/Shadow")]
	public class ShadowEffect : Shadow {
	}
}
