/*
 * Displays a campaign chapter's card-upgrade reward. The serialized Type picks whether the card
 * shows the upgrade's starting value or its resulting value.
 */
using UnityEngine;
using Singleplayer;

public class RewardCard : Card
{
	#region VARIABLES

	#region unity inputs

		[SerializeField]
		private Type _type;

	#endregion

	#region unity automatic

	#endregion

	#region standard c# automatic

	#endregion

	#region standard c# user defined

	#endregion

	/// <summary>
	/// Selects which field of the chapter's card upgrade the card shows.
	/// </summary>
	public enum Type {FromCard, ToCard}

	#endregion

	#region METHODS

	#region initiation

	#endregion

	#region mono behaviour

    protected override void Awake()
    {
        base.Awake();

		if (RWUtils.IsDesktop)
		{
	        // Hover tweening is added only on desktop builds.
	        gameObject.AddComponent<TweenOnHover>().SetHoverParams(0.2f, 50); 
		}
    }

	#endregion

	#region mine

	public override void InitiateParams(Params params_, bool bSetAsDefault = true, bool bReset_ = false, bool bResetMatchHistory_ = false)
	{
		// With null params the base initialisation and the avatar are skipped.
		if (params_.IsNull("75")) { return; }

		base.InitiateParams(params_, bSetAsDefault, bReset_, bResetMatchHistory_);
		ShowAvatar(true);
	}

	public void InitiateChapterReward()
	{
		var theValue = GetChapterReward(CampaignManager.CurrentStage);
		Initiate(theValue);
	}

	/// <summary>
	/// Looks up the upgrade whose campaignStage equals the chapter and returns -1 when none is
	/// found. Otherwise it returns the upgrade's from or to value, as chosen by _type.
	/// </summary>
	private int GetChapterReward(int chapter)
	{
		var theValue = 0;
		var upgrade = UserProfile.CurrentData.CardsUpgrades.Find(x => x.campaignStage == chapter);
		if(upgrade.IsNull("1")) 
		{
			return -1;
		}

		switch (_type)
		{
			case Type.FromCard:
				theValue = upgrade.from;
				break;
			case Type.ToCard:
				theValue = upgrade.to;
				break;
		}

		return theValue;
	}

	#endregion

	#endregion
}
