/*
 * Decides at start which in-app offer, if any, the offer button shows. The daily bonus day count
 * from PlayerPrefs is folded onto offers 1 to 3, the matching sprite and price are placed on the
 * pop-up, and the button is hidden again if a PlayerPrefs key for that offer already exists. The
 * folded count is kept in a static field that ClaimOffer switches on.
 */
using UnityEngine;

public class OffersHandler : MonoBehaviour
{


    public static int _iOfferDaysCount;
    public static string _OffersCheckString="Game_Offers";
    public GameObject _OfferBtn;
    public GameObject _InAppOffersPopUp;
    public Sprite[] _Offers;
    public UnityEngine.UI.Text _BuyCost1;
    // Use this for initialization
	void Start () {
        // The button starts hidden and is shown only for a folded count of 1 to 3; a missing key
        // reads as 0 and leaves it hidden.
        _OfferBtn.SetActive(false);
	    _iOfferDaysCount = PlayerPrefs.GetInt(DailyBonusScript._dailyBonusDaysCount);
	    // Days 4 and 5 reuse offers 1 and 2; for example, day 5 becomes 2, so the key checked is
	    // Game_Offers2 and the sprite is _Offers[1].
	    if(_iOfferDaysCount == 4)
	    {
	        _iOfferDaysCount = 1;
	    }
	    else if(_iOfferDaysCount == 5)
	    {
	        _iOfferDaysCount = 2;
	    }
        string _OffersCheckStringNew = _OffersCheckString + _iOfferDaysCount;
	    if (_iOfferDaysCount >= 1 && _iOfferDaysCount <= 5)
	    {
            _OfferBtn.SetActive(true);
	        switch (_iOfferDaysCount)
	        {
                case 1:
	                if (PlayerPrefs.HasKey(_OffersCheckStringNew) == false)
	                {
                        _InAppOffersPopUp.GetComponent<UnityEngine.UI.Image>().sprite = _Offers[0];
                        // The price is written only while the label still reads buy in any letter
                        // case, so text already set elsewhere is kept.
                        if (_BuyCost1.text.ToLower() == "buy")
                        {
                            _BuyCost1.text = "29.99$";
                        }
	                }
	                else
	                {
	                    _OfferBtn.SetActive(false);
	                }
	                break;
                case 2:
	                if (PlayerPrefs.HasKey(_OffersCheckStringNew) == false)
	                {
                        _InAppOffersPopUp.GetComponent<UnityEngine.UI.Image>().sprite = _Offers[1];
                        if (_BuyCost1.text.ToLower() == "buy")
                        {
                            _BuyCost1.text = "39.99$";
                        }
	                }
	                else
	                {
	                    _OfferBtn.SetActive(false);
	                }
	                break;
                case 3:
	                if (PlayerPrefs.HasKey(_OffersCheckStringNew) == false)
	                {
                        _InAppOffersPopUp.GetComponent<UnityEngine.UI.Image>().sprite = _Offers[2];
                        if (_BuyCost1.text.ToLower() == "buy")
                        {
                            _BuyCost1.text = "49.99$";
                        }
	                }
	                else
	                {
	                    _OfferBtn.SetActive(false);
	                }
	                break;
	        }
	    }
	}

    public void ClaimOffer()
    {
        switch (_iOfferDaysCount)
        {
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
        }
    }
}
