// A stand-in for Unity's image effects (bloom and blur): camera renderer effects, kept here as plain
// components that only remember whether they are enabled.
using UnityEngine;

public class BloomAndLensFlares : MonoBehaviour { }

namespace UnityStandardAssets.ImageEffects
{
	public class BlurEffect : MonoBehaviour { }
}
