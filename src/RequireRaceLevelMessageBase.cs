/*
 * Base for singleton panels that tell the player which level each of the three races must reach. A
 * subclass supplies the required level through GetLevelToRequire. On Awake the panel prints that
 * level for Humans, Monsters and Nature, and shows each race's OK marker when the player's level
 * for that race is high enough.
 */
using UnityEngine;

/// <summary>
/// T is the concrete subclass itself, which the singleton base requires.
/// </summary>
public abstract class RequireRaceLevelMessageBase<T> : TweenPanelSingleton<T> where T : RequireRaceLevelMessageBase<T>
{

	#region VARIABLES

	#region unity inputs

			[SerializeField]
			private TMPro.TextMeshPro _humansText;
			[SerializeField]
			private TMPro.TextMeshPro _monstersText;
			[SerializeField]
			private TMPro.TextMeshPro _natureText;

			[SerializeField]
			private GameObject _humansOk;
			[SerializeField]
			private GameObject _monstersOk;
			[SerializeField]
			private GameObject _natureOk;

	#endregion

	#region unity automatic

	#endregion

	#region standard c# automatic

	#endregion

	#region standard c# user defined

	#endregion

	#endregion


	#region METHODS

	#region initiation

	#endregion

	#region mono behaviour

	protected override void Awake()
	{
		base.Awake();
		// Set after base.Awake, giving an alpha of 200/255, about 0.78.
		_blackBackgroundAlpha = 200/255f;
        Initiate();
	}

	#endregion

	#region mine

    void Initiate()
    {
        // GetLevelToRequire is called once per label and once per check, so it should return the
        // same value on every call.
        RWUtils.RWSetText(_humansText, GetLevelToRequire());
        RWUtils.RWSetText(_monstersText, GetLevelToRequire());
        RWUtils.RWSetText(_natureText, GetLevelToRequire());

        // The marker shows when the level is at least the requirement: with 5 required, a Humans
        // level of 5 shows it and 4 hides it.
        RWUtils.SetActiveSafe(_humansOk, RWUtils.Get(RWPlayer.Me.PlayerRaces, Card.Race.Humans, "1").level >= GetLevelToRequire());
        RWUtils.SetActiveSafe(_monstersOk, RWUtils.Get(RWPlayer.Me.PlayerRaces, Card.Race.Monsters, "2").level >= GetLevelToRequire());
        RWUtils.SetActiveSafe(_natureOk, RWUtils.Get(RWPlayer.Me.PlayerRaces, Card.Race.Nature, "3").level >= GetLevelToRequire());
    }

    protected abstract int GetLevelToRequire();

    /// <summary>
    /// Editor helper that fills the serialized fields by finding children whose names contain the
    /// given strings, after running the base lookup.
    /// </summary>
    [ContextMenu("Get All RequireRace GameObjects")]
    protected void Editor_GetAllGameObjects_RequireRace()
    {
        Editor_GetAllGameObjects();

        _humansText = RWUtils.Editor_GetChildThatContainsStringInName(this.transform, "TextMesh_LevelNumber_Humans").GetComponent<TMPro.TextMeshPro>();
        _monstersText = RWUtils.Editor_GetChildThatContainsStringInName(this.transform, "TextMesh_LevelNumber_Monsters").GetComponent<TMPro.TextMeshPro>();
        _natureText = RWUtils.Editor_GetChildThatContainsStringInName(this.transform, "TextMesh_LevelNumber_Nature").GetComponent<TMPro.TextMeshPro>();

        _humansOk = RWUtils.Editor_GetChildThatContainsStringInName(this.transform, "Sprite_OK_Humans").gameObject;
        _monstersOk = RWUtils.Editor_GetChildThatContainsStringInName(this.transform, "Sprite_OK_Monsters").gameObject;
        _natureOk = RWUtils.Editor_GetChildThatContainsStringInName(this.transform, "Sprite_Ok_Nature").gameObject;
    }

	#endregion

	#endregion
}
