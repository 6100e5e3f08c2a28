using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tank's ammo and health bars and texts, which TankHUD takes over once it finds them.
/// </summary>
public class TankStatHud : MonoBehaviour {

	public Image ammoImage;
	public Image hpImage;
	public Text ammoText;
	public Text hpText;
}
