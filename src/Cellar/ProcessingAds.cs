/*
 * Obtains the user's ad-consent decision and starts the Appodeal SDK with it. CheckGDPRAndInit
 * stores the completion callback. If a decision is already saved, it initializes with that
 * decision. Otherwise a coroutine looks up the country: a listed country asks the UI for the
 * consent dialog and waits for its result signal, an unlisted one is saved as accepted, and
 * failures initialize without consent. Interstitials are rate-limited by a flag that a 120 s timer
 * re-arms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Homebrew;
using UnityEngine;
using UnityEngine.Networking;

namespace Cellar
{
    public class ProcessingAds : ProcessingBase, IAwake,
        IReceive<SignalUIResultGDPR>, IReceive<SignalAdShowInterstitial>
    {
        // It is your responsibility to store and retrieve user consent
        private const string KEY_IS_SHOWN_GDPR = "KEY_IS_SHOWN_GDPR";
        /// <summary>
        /// Stored as 1 when consent was given, read back on later launches.
        /// </summary>
        private const string KEY_IS_ACCEPTED_GDPR = "KEY_IS_ACCEPTED_GDPR";
        private const string KEY_IS_COUNTRY = "KEY_IS_COUNTRY";

        /// <summary>
        /// False until 120 s after awake, and false again for 120 s after each interstitial.
        /// </summary>
        private bool isCanShowInterstitial;

        private const string appKey = "YOUR_APPODEAL_APP_KEY";
        
        /// <summary>
        /// Held between CheckGDPRAndInit and whichever path finishes: the coroutine or the
        /// dialog-result handler. Every path invokes it once it has initialized the SDK.
        /// </summary>
        private Action callback;

        /// <summary>
        /// Compared by exact string with the countryCode field of the response.
        /// </summary>
        private List<string> GDPRCountryCodes = new List<string>
        {
            "BE", "EL", "LT", "PT", "BG", "ES", "LU", "RO",
            "CZ", "FR", "HU", "SI", "DK", "HR", "MT", "SK",
            "DE", "IT", "NL", "FI", "EE", "CY", "AT", "SE",
            "IE", "LV", "PL", "UK", "CH", "NO", "IS", "LI",
            "GR", "GB"
        };
        
        public void OnAwake()
        {
            AppodealAds.Unity.Api.Appodeal.disableLocationPermissionCheck();
            AppodealAds.Unity.Api.Appodeal.disableWriteExternalStoragePermissionCheck();

            Timer.Add(120, () =>
            {
                isCanShowInterstitial = true;
            });
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            callback = null;
        }

        public void Init(bool hasConsent)
        {
            // Requests interstitial and bottom-banner ads together and passes the consent flag to
            // the SDK.
            AppodealAds.Unity.Api.Appodeal.initialize(appKey,  AppodealAds.Unity.Api.Appodeal.INTERSTITIAL | AppodealAds.Unity.Api.Appodeal.BANNER_BOTTOM, hasConsent);
            AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.BANNER_BOTTOM);
        }

        public void OnApplicationFocus(bool hasFocus)
        {
            if (hasFocus)
            {
                AppodealAds.Unity.Api.Appodeal.onResume();
            }
        }

        public void CheckGDPRAndInit(MonoBehaviour mono, Action callback)
        {
            this.callback = callback;
            // The presence of this key means a decision was already saved, so no network request
            // is needed.
            if (!PlayerPrefs.HasKey(KEY_IS_SHOWN_GDPR))
            {
                // The coroutine runs on the given MonoBehaviour and stops if that object is
                // destroyed or disabled.
                mono.StartCoroutine(GetCountryCode());
            }
            else
            {
                Init(PlayerPrefs.GetInt(KEY_IS_ACCEPTED_GDPR) == 1);
                callback.Invoke();
            }
        }

        IEnumerator GetCountryCode()
        {
            using UnityWebRequest request = UnityWebRequest.Get("http://ip-api.com/json");
            // Gives up after 4 seconds.
            request.timeout = 4;
            yield return request.SendWebRequest();

            if (request.isNetworkError || request.isHttpError)
            {
                // Nothing is saved on this path, so the next launch looks up the country again.
                Debug.LogError("ProcessingAds " + request.error);
                //If internet connection fails, we cannot use the user's country code
                //Do not show GDPR dialog and configure the SDK for the most severe regulations
                Init(false);
                callback.Invoke();
            }
            else
            {
                Debug.Log("ProcessingAds success");
                //If json parsing fails or the request timeouts, the country code is null
                //Do not show GDPR dialog
                string json = request.downloadHandler.text;
                try
                {
                    GeoData geo = JsonUtility.FromJson<GeoData>(json);
                    // For example, "DE" leads to the dialog and "US" to saved consent; a missing
                    // field gives null, which counts as not listed.
                    bool isGDPRCountry = GDPRCountryCodes.Contains(geo.countryCode);
                    PlayerPrefs.SetInt(KEY_IS_COUNTRY, isGDPRCountry ? 1 : 0);

                    Debug.Log("ProcessingAds country code " + geo.countryCode);

                    // For a listed country, Init and the callback wait for
                    // HandleSignal(SignalUIResultGDPR).
                    if (isGDPRCountry)
                    {
                        //If get country code succeeds and country is in the list, the GDPR dialog must be shown
                        ProcessingSignals.Default.Send(new SignalUIShowGDPR());
                    }
                    else
                    {
                        //If get country code succeeds and country is not in the list, the GDPR dialog should not be shown
                        //We can configure the SDK for ease privacy
                        PlayerPrefs.SetInt(KEY_IS_SHOWN_GDPR, 1);
                        // Saving both keys sends later launches down the stored branch of
                        // CheckGDPRAndInit.
                        PlayerPrefs.SetInt(KEY_IS_ACCEPTED_GDPR, 1);
                        Init(true);
                        callback.Invoke();
                    }
                    
                   
                }
                catch (System.Exception)
                {
                    Debug.Log("ProcessingAds some exception");
                    Init(false);
                    callback.Invoke(); 
                }
            }
        }

        /// <summary>
        /// Saves the dialog's answer so it is not asked again. callback must have been set by
        /// CheckGDPRAndInit.
        /// </summary>
        public void HandleSignal(SignalUIResultGDPR arg)
        {
            PlayerPrefs.SetInt(KEY_IS_SHOWN_GDPR, 1);
            PlayerPrefs.SetInt(KEY_IS_ACCEPTED_GDPR, arg.accept ? 1 : 0);
            Init(arg.accept);
            callback.Invoke();
        }

        public void HandleSignal(SignalAdShowInterstitial arg)
        {
            // A request during the cooldown is dropped, not queued.
            if (isCanShowInterstitial)
            {
                isCanShowInterstitial = false;
                AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL);
                Timer.Add(120, () =>
                {
                    isCanShowInterstitial = true;
                });
            }
        }

        /// <summary>
        /// Mirrors the one JSON field that is read; JsonUtility ignores the others.
        /// </summary>
        [Serializable]
        public class GeoData
        {
            public string countryCode;
        }
    }
}
