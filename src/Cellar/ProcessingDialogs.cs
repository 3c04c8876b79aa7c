/*
 * Shows and hides the rate-us and consent dialogs. On awake it finds the world UI, the background
 * and both dialogs by name, makes the background transparent and hides the dialogs. A show handler
 * saves the world UI position, slides it up, fades the background in and then activates its
 * dialog. The close handler slides back to the saved position and hides whichever dialog was shown
 * last.
 */
using Homebrew;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace Cellar
{
    public class ProcessingDialogs : ProcessingBase, IAwake,
        IReceive<SignalUIShowRateUs>, IReceive<SignalUIShowGDPR>,
        IReceive<SignalUICloseDialog>
    {
        private Transform uiWorld;
        /// <summary>
        /// Saved by each show handler. A second show before a close saves the already raised
        /// position, so close returns there.
        /// </summary>
        private Vector3 uiWorldPos;
        private Image dialogBackground;
        private GameObject dialogRateUs;
        private GameObject dialogGDPR;

        private GameObject activeDialog;

        private Vector3 uiWorldDif = new Vector3(0, 100, 0);

        public void OnAwake()
        {
            // GameObject.Find only returns active objects, so each of these names must exist and
            // be active at awake.
            uiWorld = GameObject.Find("[UI_WORLD]").transform;
            dialogBackground = GameObject.Find("dialog_background").GetComponent<Image>();
            // A 0.1 s fade to 0, so the background starts out invisible.
            dialogBackground.DOFade(0, 0.1f);
            dialogRateUs = GameObject.Find("dialog_rate_us");
            dialogRateUs.SetActive(false);
            dialogGDPR = GameObject.Find("dialog_gdpr");
            dialogGDPR.SetActive(false);
        }

        public void HandleSignal(SignalUIShowRateUs arg)
        {
            // Rate-us is skipped when the dialog was already shown in this session, during the
            // first session, or when DialogRateUs.IsNeverShow returns true.
            if (!IsCanShowRateUs())
            {
                return;
            }
            
            uiWorldPos = uiWorld.position;
            uiWorld.DOMove(uiWorldPos + uiWorldDif, 2f);
            dialogBackground.DOFade(0.3f, 1.4f).OnComplete(() =>
                {
                    // The dialog becomes active only after the 1.4 s fade completes, while the
                    // slide takes 2 s.
                    dialogRateUs.SetActive(true);
                }
            );
            activeDialog = dialogRateUs;
        }

        public bool IsCanShowRateUs()
        {
            if (Toolbox.Get<DataGameSession>().isRateUsAlreadyShown)
            {
                return false;
            }

            // True when isFirstSession is false, so rate-us only appears outside the first
            // session.
            var isRateUsFirstSession = !Toolbox.Get<DataGameSession>().isFirstSession;
            Debug.Log("is can show rate us dialog - " + isRateUsFirstSession);
            
            if (!isRateUsFirstSession)
            {
                return false;
            }

            var isRateUsNeverShow = DialogRateUs.IsNeverShow();
            Debug.Log("is never show - " + isRateUsNeverShow);
            if (isRateUsNeverShow)
            {
                return false;
            }

            return true;
        }
        
        public void HandleSignal(SignalUIShowGDPR arg)
        {
            uiWorldPos = uiWorld.position;
            uiWorld.DOMove(uiWorldPos + uiWorldDif, 2f);
            dialogBackground.DOFade(0.3f, 1.4f).OnComplete(() =>
                {
                    dialogGDPR.SetActive(true);
                }
            );
            activeDialog = dialogGDPR;
        }

        public void HandleSignal(SignalUICloseDialog arg)
        {
            // Slides back over 2 s, while the background clears faster, in 0.5 s.
            uiWorld.DOMove(uiWorldPos, 2f);
            dialogBackground.DOFade(0f, 0.5f);
            // activeDialog is set only by a show handler; closing before one has run reaches null
            // here.
            activeDialog.SetActive(false);
        }
    }
}
