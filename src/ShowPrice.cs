/*
 * Shows one price string, picked by indx from InAppBilling.skuDetails, in this object's Text. It
 * fills the text on enable when billing data is already there, and again each time a billing data
 * update event arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowPrice : MonoBehaviour {

	public int indx;

	private Text text;

	// Use this for initialization
	void Start () {
		text = GetComponent<Text>();
		EventManager.Subscribe(InAppBilling.eBillingDataUpdate, OnBillingDataUpdate);
	}

    private void OnEnable()
    {
        text = GetComponent<Text>();
        if (InAppBilling.skuDetails != null)
            text.text = InAppBilling.skuDetails[indx];
    }

    private void OnBillingDataUpdate(object arg) {
		if (text!= null && InAppBilling.skuDetails != null)
			text.text = InAppBilling.skuDetails[indx];
    }

	void OnDestroy() {
		EventManager.Unsubscribe(InAppBilling.eBillingDataUpdate, OnBillingDataUpdate);
	}
}
