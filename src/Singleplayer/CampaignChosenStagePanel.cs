/*
 * Shows the chosen campaign stage's title, level text and number in three text meshes. Awake
 * stores the component in a static field, sets each mesh to empty text, then fills them for
 * CampaignManager.CurrentStage; the static methods reach the panel only through that field.
 */
using UnityEngine;

namespace Singleplayer {
public class CampaignChosenStagePanel : MonoBehaviour
{
	[SerializeField] private TMPro.TextMeshPro _textMesh_title;
	[SerializeField] private TMPro.TextMeshPro _textMesh_level;
	[SerializeField] private TMPro.TextMeshPro _textMesh_number;

	/// <summary>
	/// Holds the last panel to run Awake.
	/// </summary>
	static CampaignChosenStagePanel instance;

	void Awake()
	{
		instance = this;
		InitiateText();
		SetText(CampaignManager.CurrentStage);
	}

	void InitiateText()
	{
		RWUtils.RWSetTextMultilanguage(_textMesh_title, string.Empty, "55");
		RWUtils.RWSetTextMultilanguage(_textMesh_level, string.Empty, "56");
		RWUtils.RWSetTextMultilanguage(_textMesh_number, string.Empty, "57");
	}

	public static void SetText(int stage_)
	{
		// Does nothing if no panel has awoken yet.
		if (RWUtils.IsNull(instance, "38 instance")) return;
		instance.SetTextInternal(stage_);
	}

	public static void RefreshTextsToFitCurrentLanguage()
	{
		// Rewrites the texts for the current stage.
		SetText(CampaignManager.CurrentStage);
	}

	void SetTextInternal(int stage_)
	{
		RWUtils.RWSetTextMultilanguage(_textMesh_title, CampaignChosenStagePanelTexts.ChapterTitle(stage_), "48");
		RWUtils.RWSetTextMultilanguage(_textMesh_level, CampaignChosenStagePanelTexts.ChapterText(stage_), "49", null, true);
		RWUtils.RWSetTextMultilanguage(_textMesh_number, CampaignChosenStagePanelTexts.ChapterNumber(stage_), "50");
	}
}
}
