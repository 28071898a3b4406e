/*
 * Label and button references that SetupGraphics rewrites for each unlock state.
 */
using UnityEngine;

public partial class IAPDetailsScreen : MonoBehaviour
{
	public UILabel priceText;
	public UIButton btnUnlock;
	public UILabel unlockBtnText;
}
