// A stand-in for the Xft weapon trail effect: a renderer effect, kept here as a plain component.
using UnityEngine;

namespace Xft
{
	public class XWeaponTrail : MonoBehaviour
	{
		public bool shown;
		public void start_for_hit() { shown = true; }
	}
}
