/*
 * Controls a 3D button that is destroyed in tutorial or campaign play and otherwise starts hidden
 * as the static instance. That instance queues Show for the next round start; clicking opens the
 * emotes panel and hides the button until Show runs again, and destruction clears the static
 * reference.
 */
using System;
using UnityEngine;
using Singleplayer;

namespace ZalteNia
{
    public class ShowHeroEmotesOptionsButton : Button3DBase
    {
        static ShowHeroEmotesOptionsButton instance;
        static Action showAction;
        protected override void Awake()
        {
            base.Awake();
            if (TutorialManager.InTutorialMode || CampaignManager.InCampaign)
                Destroy(gameObject);
            else
            {
                Hide();
                instance = this;
            }
        }
        protected override void Start()
        {
            // Objects that did not register as the instance skip base setup and queueing.
            if (instance == this)
            {
                base.Start();
                GameManager gameManager = RWUtils.GManagerMB;
                if (showAction == null)
                    showAction = new Action(Show);
                GameManagerFunctions.AddToNextOnRoundBeginAction(gameManager, showAction);
            }
        }
        void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }
        void OnClick()
        {
            EmotesButtonsPanel.Show();
            Hide();
        }
        public static void Show()
        {
            if (RWUtils.IsNull(instance, "41"))
                return;
            instance.ShowImplement(true);
        }
        public void Hide()
        {
            ShowImplement(false);
        }
    }
}
