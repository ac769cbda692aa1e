/*
 * Shows the tutorial's full-size onboarding messages through one scene-wide instance. The static
 * Show and Hide calls forward to the component that registered itself in Awake. That component
 * picks a per-platform layout and localized texts by message type and animates the panel in or
 * out. Showing adds the object to the notifications camera. Hiding animates it out, removes it
 * from that camera once the animation's callback finds it no longer visible, and records in the
 * user profile that the message was seen. Show and Hide act only when RWUtils.IsNull does not
 * report the instance as null.
 */
using UnityEngine;

public class TutorialMessage : OnBoardingMessageBiggerBase
{
	/// <summary>
	/// Message keys. The numbers are the ints that ShowMessage, the layout methods and the text
	/// getters receive, and ShowMessage treats 1 as the case shown without animation. None (0) has
	/// no layout override, no text and no onboarding step.
	/// </summary>
	public enum Type
	{
		None = 0,
		IxvenexIsAGame = 1,
		Win2RoundsToWinTheMatch = 2,
		PowerValue = 3,
		Round1End = 4,
		Round2End = 5,
		Draw2CardsEachRound = 6,
		AffiliationsPart1 = 7,
		AffiliationsPart2 = 8,
		AffiliationsPart3 = 9,

		/// <summary>
		/// The names the tutorial flow shows its steps by; each is the step above at the same
		/// point of the tutorial, so it gets that step's texts, layout and onboarding status.
		/// </summary>
		YourPowerPointTotalIsNowHighered = PowerValue,
		/// <summary>
		/// Because each alias equals an earlier value, casting an int back to Type and switching on
		/// it always lands in the case written for the earlier name. A case for an alias in the
		/// same switch as its base name would not compile, since it would be a duplicate case
		/// label.
		/// </summary>
		EndOfFirstRound = Round1End,
		EndOfSecondRound = Round2End,
		DodgingMeansNoDamageToThePlayer = Draw2CardsEachRound,
		AffiliationsExplanation = AffiliationsPart1,
		AffiliationShowOnPress = AffiliationsPart2,
		NewCardsWillAffectAffiliationStrength = AffiliationsPart3,
	}

	/// <summary>
	/// The component set by the latest Awake. Every static member goes through it, so with several
	/// TutorialMessage objects in a scene only the last one to wake is driven.
	/// </summary>
	private static TutorialMessage instance;

	/// <summary>
	/// Reads the base class's last shown type from the registered instance and casts it back to
	/// Type. It returns None when no instance exists or the instance has been destroyed, since
	/// Unity's overloaded == treats destroyed objects as null.
	/// </summary>
	public static Type LastTypeUsed
	{
		get
		{
			if (!(instance == null))
			{
				return (Type)instance._lastTypeUsed;
			}
			return Type.None;
		}
	}

	public static bool IsVisible
	{
		get
		{
			// Unity's implicit bool conversion is false for both a null reference and a destroyed
			// object, so this reports false instead of throwing when the panel is gone.
			if ((bool)instance)
			{
				return instance._isVisible;
			}
			return false;
		}
	}

	protected override void Awake()
	{
		base.Awake();
		// Base setup runs first; only then does this object become the instance that Show, Hide
		// and the static properties use.
		instance = this;
	}

	/// <summary>
	/// Static entry point that converts the Type to its int value and hands it to the instance.
	/// When no instance is registered the call is dropped. onClick_ defaults to null and is passed
	/// on to the base unchanged.
	/// </summary>
	public static void Show(Type type_, System.Action onClick_ = null)
	{
		if (!RWUtils.IsNull(instance, "18"))
		{
			instance.ShowMessage((int)type_, onClick_);
		}
	}

	protected override void ShowMessage(int type_, System.Action onClick_)
	{
		// The base handling of the type and callback runs before the camera registration and
		// before the panel starts to appear.
		base.ShowMessage(type_, onClick_);
		// Registers the instance's object with the notifications camera. HideMessage removes it
		// again only in its hide animation's completion callback.
		ZalteNia.NotificationsCamera.AddGameObject(instance.gameObject);
		// Value 1 is IxvenexIsAGame, which appears at once. Every other type, None included,
		// animates in through ShowAnimate with no completion callback.
		if (type_ == 1)
		{
			ShowImmediately(true);
		}
		else
		{
			ShowAnimate(true, null);
		}
	}

	/// <summary>
	/// Static counterpart of Show; does nothing when no instance is registered.
	/// </summary>
	public static void Hide()
	{
		if (!RWUtils.IsNull(instance, "93"))
		{
			instance.HideMessage();
		}
	}

	public override void HideMessage()
	{
		base.HideMessage();
		// Starts the hide animation. The delegate runs when the animation completes, and by then
		// Show may already have been called again.
		ShowAnimate(false, delegate
		{
			// Leaves the notifications camera only if no new message became visible during the
			// animation; otherwise the object stays registered for the new message. IsVisible
			// reads the static instance, not this object.
			if (!IsVisible)
			{
				ZalteNia.NotificationsCamera.RemoveGameObject(base.gameObject);
			}
		});
		// Runs right after the hide animation starts rather than in its callback, and uses the
		// type the instance last showed. If that type is None, nothing is updated.
		UpdateOnboardingStatus(LastTypeUsed);
	}

	/// <summary>
	/// Maps each message type to its matching Tutorial_Seen onboarding status and passes that
	/// status to UserProfile.UpdateUserOnBoardingStatusIfBelow with a null second argument. Aliased
	/// names resolve to the same cases. None and values outside the enum fall through without any
	/// call.
	/// </summary>
	private static void UpdateOnboardingStatus(Type type_)
	{
		switch (type_)
		{
		case Type.IxvenexIsAGame:
			UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.Tutorial_SeenIxvenexIsAGameMessage, null);
			break;
		case Type.Win2RoundsToWinTheMatch:
			UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.Tutorial_SeenWin2RoundsToWinTheMatchMessage, null);
			break;
		case Type.PowerValue:
			UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.Tutorial_SeenPowerValueMessage, null);
			break;
		case Type.Round1End:
			UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.Tutorial_SeenRound1EndMessage, null);
			break;
		case Type.Round2End:
			UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.Tutorial_SeenRound2EndMessage, null);
			break;
		case Type.Draw2CardsEachRound:
			UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.Tutorial_SeenDraw2CardsEachRoundMessage, null);
			break;
		case Type.AffiliationsPart1:
			UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.Tutorial_SeenAffiliationsPart1Message, null);
			break;
		case Type.AffiliationsPart2:
			UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.Tutorial_SeenAffiliationsPart2Message, null);
			break;
		case Type.AffiliationsPart3:
			UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.Tutorial_SeenAffiliationsPart3Message, null);
			break;
		}
	}

	/// <summary>
	/// Builds the mobile layout. It starts from _sprite1 plus whatever ParamsBigger initializes
	/// itself to, then overrides only the fields each type lists. The filled object goes to
	/// SetParamsImplement; None keeps the starting values untouched.
	/// </summary>
	protected override void SetParamsMobile(int type_)
	{
		ParamsBigger paramsBigger = new ParamsBigger();
		paramsBigger.sprite = _sprite1;
		switch ((Type)type_)
		{
		// The two opening messages keep _sprite1 and only enlarge it to scale 110.
		// Win2RoundsToWinTheMatch also sets descriptionParagraph to 40 and the Got It button
		// label.
		case Type.IxvenexIsAGame:
			paramsBigger.spriteScale = 110f;
			break;
		case Type.Win2RoundsToWinTheMatch:
			paramsBigger.spriteScale = 110f;
			paramsBigger.descriptionParagraph = 40f;
			paramsBigger.continueButtonText = Get_GotIt_ButtonText();
			break;
		// The explanation steps (PowerValue, Draw2CardsEachRound and the three affiliation parts)
		// switch to _sprite2 with the message glow on and a 1100 by 200 description box. They
		// differ in panel y, from 1 to 2.5 with z fixed at 30, and in button placement. For
		// example, PowerValue sits at y 2 with its button 525 units down.
		case Type.PowerValue:
			paramsBigger.descriptionPosition = new Vector3(0f, 6f, 0f);
			paramsBigger.continueButtonText = Get_GotIt_ButtonText();
			paramsBigger.continueButtonPosition = new Vector3(0f, -525f, 0f);
			paramsBigger.position = new Vector3(0f, 2f, 30f);
			paramsBigger.descriptionWidthHeight = new Vector2(1100f, 200f);
			paramsBigger.sprite = _sprite2;
			paramsBigger.bMessageGlowOn = true;
			break;
		// Both round-end messages share one layout: _sprite3, the panel at y 0.5, the description
		// lowered to -40 and the button at -250. They keep the default button text, since neither
		// assigns Get_GotIt_ButtonText.
		case Type.Round1End:
			paramsBigger.position = new Vector3(0f, 0.5f, 30f);
			paramsBigger.sprite = _sprite3;
			paramsBigger.descriptionPosition = new Vector3(0f, -40f, 0f);
			paramsBigger.continueButtonPosition = new Vector3(0f, -250f, 0f);
			break;
		case Type.Round2End:
			paramsBigger.position = new Vector3(0f, 0.5f, 30f);
			paramsBigger.sprite = _sprite3;
			paramsBigger.descriptionPosition = new Vector3(0f, -40f, 0f);
			paramsBigger.continueButtonPosition = new Vector3(0f, -250f, 0f);
			break;
		case Type.Draw2CardsEachRound:
			paramsBigger.headlinePosition = new Vector3(0f, 70f, 0f);
			paramsBigger.descriptionPosition = new Vector3(0f, -20f, 0f);
			paramsBigger.continueButtonText = Get_GotIt_ButtonText();
			paramsBigger.continueButtonPosition = new Vector3(0f, -250f, 0f);
			paramsBigger.position = new Vector3(0f, 1f, 30f);
			paramsBigger.descriptionWidthHeight = new Vector2(1100f, 200f);
			paramsBigger.sprite = _sprite2;
			paramsBigger.bMessageGlowOn = true;
			break;
		// AffiliationsPart1 is the only _sprite2 step that leaves the continue button text at its
		// default.
		case Type.AffiliationsPart1:
			paramsBigger.descriptionPosition = new Vector3(0f, 5f, 0f);
			paramsBigger.continueButtonPosition = new Vector3(0f, -170f, 0f);
			paramsBigger.position = new Vector3(0f, 2.5f, 30f);
			paramsBigger.descriptionWidthHeight = new Vector2(1100f, 200f);
			paramsBigger.sprite = _sprite2;
			paramsBigger.bMessageGlowOn = true;
			break;
		case Type.AffiliationsPart2:
			paramsBigger.descriptionPosition = new Vector3(0f, 6f, 0f);
			paramsBigger.continueButtonText = Get_GotIt_ButtonText();
			paramsBigger.continueButtonPosition = new Vector3(0f, -220f, 0f);
			paramsBigger.position = new Vector3(0f, 2.3f, 30f);
			paramsBigger.descriptionWidthHeight = new Vector2(1100f, 200f);
			paramsBigger.sprite = _sprite2;
			paramsBigger.bMessageGlowOn = true;
			break;
		case Type.AffiliationsPart3:
			paramsBigger.descriptionPosition = new Vector3(0f, 5f, 0f);
			paramsBigger.continueButtonText = Get_GotIt_ButtonText();
			// The only case that moves the button sideways, placing it 220 units left of centre
			// and 480 down.
			paramsBigger.continueButtonPosition = new Vector3(-220f, -480f, 0f);
			paramsBigger.position = new Vector3(0f, 2.3f, 30f);
			paramsBigger.descriptionWidthHeight = new Vector2(1100f, 200f);
			paramsBigger.sprite = _sprite2;
			paramsBigger.bMessageGlowOn = true;
			break;
		}
		SetParamsImplement((Type)type_, paramsBigger);
	}

	/// <summary>
	/// Holds the same table as SetParamsMobile, case for case and value for value. A layout edit in
	/// one platform method does not reach the other, so both must be changed to keep them alike.
	/// </summary>
	protected override void SetParamsPC(int type_)
	{
		ParamsBigger paramsBigger = new ParamsBigger();
		paramsBigger.sprite = _sprite1;
		switch ((Type)type_)
		{
		case Type.IxvenexIsAGame:
			paramsBigger.spriteScale = 110f;
			break;
		case Type.Win2RoundsToWinTheMatch:
			paramsBigger.spriteScale = 110f;
			paramsBigger.descriptionParagraph = 40f;
			paramsBigger.continueButtonText = Get_GotIt_ButtonText();
			break;
		case Type.PowerValue:
			paramsBigger.descriptionPosition = new Vector3(0f, 6f, 0f);
			paramsBigger.continueButtonText = Get_GotIt_ButtonText();
			paramsBigger.continueButtonPosition = new Vector3(0f, -525f, 0f);
			paramsBigger.position = new Vector3(0f, 2f, 30f);
			paramsBigger.descriptionWidthHeight = new Vector2(1100f, 200f);
			paramsBigger.sprite = _sprite2;
			paramsBigger.bMessageGlowOn = true;
			break;
		case Type.Round1End:
			paramsBigger.position = new Vector3(0f, 0.5f, 30f);
			paramsBigger.sprite = _sprite3;
			paramsBigger.descriptionPosition = new Vector3(0f, -40f, 0f);
			paramsBigger.continueButtonPosition = new Vector3(0f, -250f, 0f);
			break;
		case Type.Round2End:
			paramsBigger.position = new Vector3(0f, 0.5f, 30f);
			paramsBigger.sprite = _sprite3;
			paramsBigger.descriptionPosition = new Vector3(0f, -40f, 0f);
			paramsBigger.continueButtonPosition = new Vector3(0f, -250f, 0f);
			break;
		case Type.Draw2CardsEachRound:
			paramsBigger.headlinePosition = new Vector3(0f, 70f, 0f);
			paramsBigger.descriptionPosition = new Vector3(0f, -20f, 0f);
			paramsBigger.continueButtonText = Get_GotIt_ButtonText();
			paramsBigger.continueButtonPosition = new Vector3(0f, -250f, 0f);
			paramsBigger.position = new Vector3(0f, 1f, 30f);
			paramsBigger.descriptionWidthHeight = new Vector2(1100f, 200f);
			paramsBigger.sprite = _sprite2;
			paramsBigger.bMessageGlowOn = true;
			break;
		case Type.AffiliationsPart1:
			paramsBigger.descriptionPosition = new Vector3(0f, 5f, 0f);
			paramsBigger.continueButtonPosition = new Vector3(0f, -170f, 0f);
			paramsBigger.position = new Vector3(0f, 2.5f, 30f);
			paramsBigger.descriptionWidthHeight = new Vector2(1100f, 200f);
			paramsBigger.sprite = _sprite2;
			paramsBigger.bMessageGlowOn = true;
			break;
		case Type.AffiliationsPart2:
			paramsBigger.descriptionPosition = new Vector3(0f, 6f, 0f);
			paramsBigger.continueButtonText = Get_GotIt_ButtonText();
			paramsBigger.continueButtonPosition = new Vector3(0f, -220f, 0f);
			paramsBigger.position = new Vector3(0f, 2.3f, 30f);
			paramsBigger.descriptionWidthHeight = new Vector2(1100f, 200f);
			paramsBigger.sprite = _sprite2;
			paramsBigger.bMessageGlowOn = true;
			break;
		case Type.AffiliationsPart3:
			paramsBigger.descriptionPosition = new Vector3(0f, 5f, 0f);
			paramsBigger.continueButtonText = Get_GotIt_ButtonText();
			paramsBigger.continueButtonPosition = new Vector3(-220f, -480f, 0f);
			paramsBigger.position = new Vector3(0f, 2.3f, 30f);
			paramsBigger.descriptionWidthHeight = new Vector2(1100f, 200f);
			paramsBigger.sprite = _sprite2;
			paramsBigger.bMessageGlowOn = true;
			break;
		}
		SetParamsImplement((Type)type_, paramsBigger);
	}

	/// <summary>
	/// Converts the Type back to int and passes the ParamsBigger, typed as its Params base, to the
	/// base class's SetParamsImplementProtected.
	/// </summary>
	private void SetParamsImplement(Type type_, OnBoardingMessageBase.Params params_)
	{
		SetParamsImplementProtected((int)type_, params_);
	}

	/// <summary>
	/// Returns a headline only for IxvenexIsAGame, Win2RoundsToWinTheMatch and Draw2CardsEachRound,
	/// chosen by UserProfile.CurrentLanguage at call time. Every other type, and any language not
	/// listed, returns string.Empty.
	/// </summary>
	protected override string GetHeadlineText(int typeInt_)
	{
		Type type = (Type)typeInt_;
		string text = string.Empty;
		switch (type)
		{
		case Type.IxvenexIsAGame:
			// The language is read on each call, so switching languages affects the next text
			// request, not text already fetched.
			switch (UserProfile.CurrentLanguage)
			{
			case UserProfile.LanguageType.EN:
				text = "Welcome to Ixvenex!";
				break;
			case UserProfile.LanguageType.FAR:
				text = "به محافظان طلسم خوش آمدید!";
				break;
			case UserProfile.LanguageType.RU:
				text = "Добро пожаловать в Ixvenex!";
				break;
			case UserProfile.LanguageType.HE:
				text = "ברוכים הבאים לרונוורדס!";
				break;
			case UserProfile.LanguageType.POR:
				text = "Bem-vindo ao Ixvenex!";
				break;
			case UserProfile.LanguageType.GER:
				text = "Welcome to Ixvenex!";
				break;
			case UserProfile.LanguageType.FR:
				text = "Welcome to Ixvenex!";
				break;
			}
			break;
		case Type.Win2RoundsToWinTheMatch:
			switch (UserProfile.CurrentLanguage)
			{
			case UserProfile.LanguageType.EN:
				text = "The goal of the game";
				break;
			case UserProfile.LanguageType.FAR:
				text = "هدف بازی";
				break;
			case UserProfile.LanguageType.RU:
				text = "Цель игры";
				break;
			case UserProfile.LanguageType.HE:
				text = "מטרת המשחק";
				break;
			case UserProfile.LanguageType.POR:
				text = "O objetivo do jogo.";
				break;
			case UserProfile.LanguageType.GER:
				text = "Win2RoundsToWinTheMatch";
				break;
			case UserProfile.LanguageType.FR:
				text = "Win2RoundsToWinTheMatch";
				break;
			}
			break;
		case Type.Draw2CardsEachRound:
			switch (UserProfile.CurrentLanguage)
			{
			case UserProfile.LanguageType.EN:
				text = "2nd Round";
				break;
			case UserProfile.LanguageType.FAR:
				text = "راند دوم";
				break;
			case UserProfile.LanguageType.RU:
				text = "2й раунд";
				break;
			case UserProfile.LanguageType.HE:
				text = "סיבוב שני";
				break;
			case UserProfile.LanguageType.POR:
				text = "2nd Rodada";
				break;
			case UserProfile.LanguageType.GER:
				text = "Draw2CardsEachRound";
				break;
			case UserProfile.LanguageType.FR:
				text = "Draw2CardsEachRound";
				break;
			}
			break;
		}
		return text;
	}

	/// <summary>
	/// Every type except None has a description for each listed language. None, and any language
	/// without a case, returns string.Empty. Aliased names resolve to their base values' texts.
	/// </summary>
	protected override string GetDescriptionText(int intType_)
	{
		Type type = (Type)intType_;
		string text = string.Empty;
		switch (type)
		{
		case Type.IxvenexIsAGame:
			switch (UserProfile.CurrentLanguage)
			{
			case UserProfile.LanguageType.EN:
				text = "Ixvenex is a game where two armies clash against each other in an epic battle.";
				break;
			case UserProfile.LanguageType.FAR:
				text = "محافظان طلسم بازیی است که در آن دو ارتش در یک نبرد حماسی در برابر هم قرار میگیرند.";
				break;
			case UserProfile.LanguageType.RU:
				text = "В Ixvenex две армии вступают в эпическую битву.";
				break;
			case UserProfile.LanguageType.HE:
				text = "IxvenexIsAGame";
				break;
			case UserProfile.LanguageType.POR:
				text = "Ixvenex é um jogo onde dois exércitos se enfrentam em uma batalha épica.";
				break;
			case UserProfile.LanguageType.GER:
				text = "Ixvenex is a game where two armies clash against each other in an epic battle.";
				break;
			case UserProfile.LanguageType.FR:
				text = "Ixvenex is a game where two armies clash against each other in an epic battle.";
				break;
			}
			break;
		case Type.Win2RoundsToWinTheMatch:
			switch (UserProfile.CurrentLanguage)
			{
			case UserProfile.LanguageType.EN:
				// The Unity rich-text color tags need rich text enabled on the field showing the
				// description. The FAR strings in this method carry no tags at all.
				text = "<color=yellow>Win Two Rounds</color> against your opponent to win the match.";
				break;
			case UserProfile.LanguageType.FAR:
				text = "در مقابل دشمن دو راند را برنده شو تا برنده مسابقه باشی.";
				break;
			case UserProfile.LanguageType.RU:
				text = "<color=yellow>Выиграйте два раунда</color>, чтобы победить противника в матче.";
				break;
			case UserProfile.LanguageType.HE:
				text = "Win2RoundsToWinTheMatch";
				break;
			case UserProfile.LanguageType.POR:
				text = "<color=yellow>Vença duas rodadas</color> contra o seu adversário para ganhar a partida.";
				break;
			case UserProfile.LanguageType.GER:
				text = "Win2RoundsToWinTheMatch";
				break;
			case UserProfile.LanguageType.FR:
				text = "Win2RoundsToWinTheMatch";
				break;
			}
			break;
		case Type.PowerValue:
			switch (UserProfile.CurrentLanguage)
			{
			case UserProfile.LanguageType.EN:
				// The \n breaks the two sentences onto separate lines in the EN, RU and POR
				// versions, while the FAR version stays on one line.
				text = "Every Unit has a <color=yellow>Power Value.</color>\nThe player with the higher <color=yellow>Total Power</color> wins the round.";
				break;
			case UserProfile.LanguageType.FAR:
				text = "هر یونیت یک ارزش قدرتی دارد.بازیکن با مجموع قدرت بالاتر برنده راند خواهد بود.";
				break;
			case UserProfile.LanguageType.RU:
				text = "У каждого юнита указаны <color=yellow>единицы силы.</color>\nРаунд выигрывает игрок с наибольшей <color=yellow>общей силой</color>.";
				break;
			case UserProfile.LanguageType.HE:
				text = "PowerValue";
				break;
			case UserProfile.LanguageType.POR:
				text = "Cada unidade tem um <color=yellow>Valor de Poder.</color>\nO jogador com o maior <color=yellow>Poder Total</color> ganha a rodada.";
				break;
			case UserProfile.LanguageType.GER:
				text = "PowerValue";
				break;
			case UserProfile.LanguageType.FR:
				text = "PowerValue";
				break;
			}
			break;
		case Type.Round1End:
			switch (UserProfile.CurrentLanguage)
			{
			case UserProfile.LanguageType.EN:
				// Round1End and Round2End differ only in text here; their layouts are identical in
				// both platform methods.
				text = "<color=yellow>You have WON the first round!</color>\nOne more to go.";
				break;
			case UserProfile.LanguageType.FAR:
				text = "شما راند اول را برنده شدید!یک راند باقی مانده.";
				break;
			case UserProfile.LanguageType.RU:
				text = "<color=yellow>Вы ВЫИГРАЛИ первый раунд!</color>\nВпереди еще один.";
				break;
			case UserProfile.LanguageType.HE:
				text = "Round1End";
				break;
			case UserProfile.LanguageType.POR:
				text = "<color=yellow>Você ganhou a primeira rodada!</color>\nFalta mais uma.";
				break;
			case UserProfile.LanguageType.GER:
				text = "Round1End";
				break;
			case UserProfile.LanguageType.FR:
				text = "Round1End";
				break;
			}
			break;
		case Type.Round2End:
			switch (UserProfile.CurrentLanguage)
			{
			case UserProfile.LanguageType.EN:
				text = "<color=yellow>You have WON the second round!</color>";
				break;
			case UserProfile.LanguageType.FAR:
				text = "راند دوم را برنده شدید!";
				break;
			case UserProfile.LanguageType.RU:
				text = "<color=yellow>Вы ВЫИГРАЛИ второй раунд!</color>";
				break;
			case UserProfile.LanguageType.HE:
				text = "Round2End";
				break;
			case UserProfile.LanguageType.POR:
				text = "<color=yellow>Você ganhou a segunda rodada!</color>";
				break;
			case UserProfile.LanguageType.GER:
				text = "Round2End";
				break;
			case UserProfile.LanguageType.FR:
				text = "Round2End";
				break;
			}
			break;
		case Type.Draw2CardsEachRound:
			switch (UserProfile.CurrentLanguage)
			{
			case UserProfile.LanguageType.EN:
				text = "Each player draws additional <color=yellow>two cards</color> every round.";
				break;
			case UserProfile.LanguageType.FAR:
				text = "هر بازیکن دو کارت اضافی در هر راند می اندازد.";
				break;
			case UserProfile.LanguageType.RU:
				text = "Каждый игрок берет <color=yellow>две карты.</color>";
				break;
			case UserProfile.LanguageType.HE:
				text = "Draw2CardsEachRound";
				break;
			case UserProfile.LanguageType.POR:
				text = "Cada jogador compra <color=yellow>duas cartas.</color>";
				break;
			case UserProfile.LanguageType.GER:
				text = "Draw2CardsEachRound";
				break;
			case UserProfile.LanguageType.FR:
				text = "Draw2CardsEachRound";
				break;
			}
			break;
		case Type.AffiliationsPart1:
			switch (UserProfile.CurrentLanguage)
			{
			case UserProfile.LanguageType.EN:
				// The three territories are coloured red, green and blue in the EN, RU and POR
				// texts, and AffiliationsPart3 below reuses red for the Strength territory so the
				// colours stay consistent between steps.
				text = "There are three Territories for each player:\n<color=red>Strength,</color> <color=green>Agility</color> and <color=blue>Intelligence.</color>";
				break;
			case UserProfile.LanguageType.FAR:
				text = "برای هر بازیکن سه قلمرو وجود دارد: قدرت، سرعت و هوش.";
				break;
			case UserProfile.LanguageType.RU:
				text = "У каждого игрока поле битвы поделено на три территории:\n<color=red>Ближний бой,</color> <color=green>Ловкость</color> и <color=blue>Интеллект.</color>";
				break;
			case UserProfile.LanguageType.HE:
				text = "AffiliationsPart1";
				break;
			case UserProfile.LanguageType.POR:
				text = "Três territórios para cada jogador:\n<color=red>Força,</color> <color=green>Agilidade</color> e <color=blue>Inteligência</color>";
				break;
			case UserProfile.LanguageType.GER:
				text = "AffiliationsPart1";
				break;
			case UserProfile.LanguageType.FR:
				text = "AffiliationsPart1";
				break;
			}
			break;
		case Type.AffiliationsPart2:
			switch (UserProfile.CurrentLanguage)
			{
			case UserProfile.LanguageType.EN:
				text = "Each Unit has its own <color=yellow>Affiliation,</color> determining which <color=yellow>Territory</color> it can be placed on.";
				break;
			case UserProfile.LanguageType.FAR:
				text = "هر یونیت کارآیی مخصوص خودش رو داره که مشخص میکنه باید در کدام قلمرو قرار بگیره.";
				break;
			case UserProfile.LanguageType.RU:
				text = "У каждого юнит указана <color=yellow>территориальная принадлежность,</color> согласно которой юнит размещается на <color=yellow>территориии</color> поля битвы.";
				break;
			case UserProfile.LanguageType.HE:
				text = "AffiliationsPart2";
				break;
			case UserProfile.LanguageType.POR:
				text = "Cada Unidade tem sua própria <color=yellow>Afiliação,</color> determinando em qual <color=yellow>Território</color> pode ser posicionada.";
				break;
			case UserProfile.LanguageType.GER:
				text = "AffiliationsPart2";
				break;
			case UserProfile.LanguageType.FR:
				text = "AffiliationsPart2";
				break;
			}
			break;
		case Type.AffiliationsPart3:
			switch (UserProfile.CurrentLanguage)
			{
			case UserProfile.LanguageType.EN:
				// This step names one specific unit, so its text stays accurate only while the
				// tutorial shows that unit at this point.
				text = "This Unit (Crusader) will be placed on the <color=red>Strength</color> Territory.";
				break;
			case UserProfile.LanguageType.FAR:
				text = "این یونیت )جنگ صلیبی( در قلمرو قدرت  قرار خواهد گرفت.";
				break;
			case UserProfile.LanguageType.RU:
				text = "Данный юнит (Крестоносец) будет размещен на территории <color=red>Ближнего боя</color>.";
				break;
			case UserProfile.LanguageType.HE:
				text = "AffiliationsPart3";
				break;
			case UserProfile.LanguageType.POR:
				text = "Esta Unidade (Cruzador) será colocado no Território de <color=red>Força</color>.";
				break;
			case UserProfile.LanguageType.GER:
				text = "AffiliationsPart3";
				break;
			case UserProfile.LanguageType.FR:
				text = "AffiliationsPart3";
				break;
			}
			break;
		}
		return text;
	}
}
