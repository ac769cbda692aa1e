/*
 * Button that opens the adventure-type upgrade payment panel; it is enabled only when the current
 * stage equals 6, and hidden when the player already has the last adventure type.
 */
namespace Adventure
{
	public class UpgradeAdventureTypeButton : Button3DBase, IRWAutoTester
	{
        #region externals

        private static UpgradeAdventureTypeButton instance;
        public static UpgradeAdventureTypeButton Tester { get { return instance; } }

        #endregion

        protected override void Awake ()
		{
			base.Awake ();
            instance = this;
		}

		private bool BFinishedCurrentType
        {
		    get { return AdventureManager.CurrentStage == 6; }
		}

		private void OnClick ()
		{
			if (CurrentState == State.Disabled) {
				// When the button is disabled at stage 6, the click just returns without a
				// message.
				if (!BFinishedCurrentType) {
					UpgradeAdventureTypeRequiresFinishingCurrentTypeMessage.Show ();
				}
				return;
			}
			UpgradeAdventurePaymentPanel.Show ();
		}

        #region external update state call

        public static void RefreshMe() 
        {
            if (RWUtils.IsNull (instance)) 
            {
                return;
            }
            instance.RefreshState ();
        }
        
        public void RefreshState() 
        {
            var type = RWPlayer.Me.GetAdventureType();

            //hides the button if the player is already at the last type
            var numberOfTypes = System.Enum.GetNames(typeof(AdventureMap.Type)).Length;
            // Compares the type's integer value with the count of enum names minus one; with three
            // names, value 2 hides the button and skips SetState.
            bool IsLowestType = (int)type == (numberOfTypes - 1);
            if (IsLowestType) {
                ShowImplement(false);
                return;
            }

            SetState(BFinishedCurrentType ? State.Enabled : State.Disabled);
        }

        #endregion
	}
}
