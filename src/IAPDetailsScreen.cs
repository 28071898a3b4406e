/*
 * Moves a purchase panel through three states, Loading, Unlock and Waiting, and updates its price
 * label, unlock button tint and button label to match. Show opens it, normally in Loading.
 * SetScreenState supplies the price string and moves it to Unlock. A press of the unlock button
 * while in Unlock moves it to Waiting and raises sigUnlockPressed. Hide deactivates the object and
 * raises sigWindowClosed. Each state change redraws through SetupGraphics, which takes its wording
 * from GetLocalizedText, keyed on PawPatrol_Globals.RegionPrefix.
 */
using strange.extensions.signal.impl;
using UnityEngine;

/// <summary>
///     Screen to demonstrate IAP item and purchase option
/// </summary>
public partial class IAPDetailsScreen : MonoBehaviour
{
    /// <summary>
    /// Vector4 converts implicitly to Color. greyscaled tints the unlock sprite grey in Loading and
    /// Waiting, while normalColor is plain white for Unlock, since each 255f/255f is 1.
    /// </summary>
    private Color greyscaled = new Vector4(0.68f, 0.68f, 0.68f, 1f);
    private Color normalColor = new Vector4(255f/255f, 255f/255f, 255f/255f, 1f);

    /// <summary>
    /// Starts as Loading, the enum's zero value, until Show, SetScreenState or UnlockButtonPressed
    /// changes it.
    /// </summary>
    private UnlockState currUnlockState;

    /// <summary>
    /// Set only by SetScreenState and stored exactly as given. For example, English with price
    /// "1.99" displays "Available for 1.99". A null price leaves just the prefix, because string
    /// concatenation treats null as empty.
    /// </summary>
    private string _iapPrice;
    public Signal sigUnlockPressed = new Signal();
    public Signal sigWindowClosed = new Signal();

    /// <summary>
    /// Graphics are set before the object is activated. Called with no argument, it returns to
    /// Loading even after SetScreenState, and the stored price stays hidden until SetScreenState
    /// runs again.
    /// </summary>
    public void Show(UnlockState unlockState = UnlockState.Loading)
    {
        currUnlockState = unlockState;

        SetupGraphics();

        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        // The signal fires after deactivation, so listeners find the panel already hidden.
        sigWindowClosed.Dispatch();
    }

    public void UnlockButtonPressed()
    {
        // Presses in Loading or Waiting are ignored. Repeated taps while a purchase is pending
        // therefore raise sigUnlockPressed only once for each entry into Unlock.
        if (currUnlockState == UnlockState.Unlock)
        {
            currUnlockState = UnlockState.Waiting;

            // The state change and redraw come before the dispatch. A listener that calls
            // SetScreenState during the dispatch therefore leaves the panel in Unlock rather than
            // having Waiting overwrite it.
            SetupGraphics();

            sigUnlockPressed.Dispatch();
        }
    }

    public void SetScreenState(string price)
    {
        _iapPrice = price;
        // Sets Unlock from any state, including Waiting. This is the only path back to an active
        // unlock button.
        currUnlockState = UnlockState.Unlock;

        SetupGraphics();
    }

    public void SetupGraphics()
    {
        switch (currUnlockState)
        {
            case UnlockState.Loading:
                priceText.text = GetLocalizedText(LocalizableText.AVAILABLE_TO_PURCHASE);
                btnUnlock.GetComponent<UISprite>().color = greyscaled;
				unlockBtnText.text = GetLocalizedText(LocalizableText.LOADING);
                break;
            case UnlockState.Unlock:
                
				unlockBtnText.text = GetLocalizedText(LocalizableText.UNLOCK_BTN);
				btnUnlock.GetComponent<UISprite>().color = normalColor;
				priceText.text = GetLocalizedText(LocalizableText.IAP_COST) + _iapPrice;
                break;
            case UnlockState.Waiting:
                priceText.text = GetLocalizedText(LocalizableText.PURCHASE_PROCESSING);
                btnUnlock.GetComponent<UISprite>().color = greyscaled;
				unlockBtnText.text = GetLocalizedText(LocalizableText.WAITING);
                break;
        }
    }

	private string GetLocalizedText(LocalizableText localizeId)
	{
		// An id the switch does not handle returns this empty string. Within each id, a
		// RegionPrefix not listed falls to the default branch, which repeats the English text, and
		// Spanish and Mexican share the same wording.
		string localizedString = string.Empty;
		switch(localizeId)
		{
		case LocalizableText.IAP_COST:
			switch(PawPatrol_Globals.RegionPrefix)
			{
			case "English":
				localizedString = "Available for ";
				break;
			case "Dutch":
				localizedString = "Verkrijgbaar voor ";
				break;
			case "German":
				localizedString = "Für nur ";
				break;
			case "Portuguese":
				localizedString = "Disponível por ";
				break;
			case "Russian":
				localizedString = "Цена: ";
				break;
			case "Italian":
				localizedString = "Disponibile a ";
				break;
			case "Spanish":
				localizedString = "Disponible por ";
				break;
			case "Mexican":
				localizedString = "Disponible por ";
				break;
			default:
				localizedString = "Available for ";
				break;
			}
			break;
		case LocalizableText.UNLOCK_BTN:
			switch(PawPatrol_Globals.RegionPrefix)
			{
			case "English":
				localizedString = "UNLOCK";
				break;
			case "Dutch":
				localizedString = "ONTGRENDELEN";
				break;
			case "German":
				localizedString = "FREISCHALTEN";
				break;
			case "Portuguese":
				localizedString = "DESBLOQUEAR";
				break;
			case "Russian":
				localizedString = "РАЗБЛОКИРОВАТЬ";
				break;
			case "Italian":
				localizedString = "SBLOCCA";
				break;
			case "Spanish":
				localizedString = "DEBLOQUAR";
				break;
			case "Mexican":
				localizedString = "DEBLOQUAR";
				break;
			default:
				localizedString = "UNLOCK";
				break;
			}
			break;
		case LocalizableText.AVAILABLE_TO_PURCHASE:
			switch(PawPatrol_Globals.RegionPrefix)
			{
			case "English":
				localizedString = "Available to Purchase";
				break;
			case "Dutch":
				localizedString = "Beschikbaar voor aanschaf";
				break;
			case "German":
				localizedString = "Zum Kauf verfügbar";
				break;
			case "Portuguese":
				localizedString = "Disponível para Compra";
				break;
			case "Russian":
				localizedString = "Доступно для покупки";
				break;
			case "Italian":
				localizedString = "Disponibile all'acquisto";
				break;
			case "Spanish":
				localizedString = "Disponible para la compra";
				break;
			case "Mexican":
				localizedString = "Disponible para la compra";
				break;
			default:
				localizedString = "Available to Purchase";
				break;
			}
			break;
		case LocalizableText.LOADING:
			switch(PawPatrol_Globals.RegionPrefix)
			{
			case "English":
				localizedString = "Loading";
				break;
			case "Dutch":
				localizedString = "Laden";
				break;
			case "German":
				localizedString = "Laden";
				break;
			case "Portuguese":
				localizedString = "Carregando";
				break;
			case "Russian":
				localizedString = "Загрузка";
				break;
			case "Italian":
				localizedString = "In caricamento";
				break;
			case "Spanish":
				localizedString = "Cargando";
				break;
			case "Mexican":
				localizedString = "Cargando";
				break;
			default:
				localizedString = "Loading";
				break;
			}
			break;
		case LocalizableText.WAITING:
			switch(PawPatrol_Globals.RegionPrefix)
			{
			case "English":
				localizedString = "Waiting";
				break;
			case "Dutch":
				localizedString = "Wachten...";
				break;
			case "German":
				localizedString = "Wartet ...";
				break;
			case "Portuguese":
				localizedString = "Esperando";
				break;
			case "Russian":
				localizedString = "Ожидание";
				break;
			case "Italian":
				localizedString = "In attesa";
				break;
			case "Spanish":
				localizedString = "Esperando";
				break;
			case "Mexican":
				localizedString = "Esperando";
				break;
			default:
				localizedString = "Waiting";
				break;
			}
			break;
		case LocalizableText.PURCHASE_PROCESSING:
			switch(PawPatrol_Globals.RegionPrefix)
			{
			case "English":
				localizedString = "Purchase is processing...";
				break;
			case "Dutch":
				localizedString = "Aankoop in behandeling...";
				break;
			case "German":
				localizedString = "Kauf wird durchgeführt ...";
				break;
			case "Portuguese":
				localizedString = "Sua compra está sendo processada...";
				break;
			case "Russian":
				localizedString = "Покупка осуществляется...";
				break;
			case "Italian":
				localizedString = "Acquisto in corso…";
				break;
			case "Spanish":
				localizedString = "La compra se esta procesando...";
				break;
			case "Mexican":
				localizedString = "La compra se esta procesando...";
				break;
			default:
				localizedString = "Purchase is processing...";
				break;
			}
			break;
		}
		return localizedString;
	}
	
    /// <summary>
    /// The declared order fixes the numeric values Loading 0, Waiting 1 and Unlock 2. Only the
    /// names are compared in this class.
    /// </summary>
    public enum UnlockState
    {
        Loading,
        Waiting,
        Unlock
    }

}
