/*
 * Shows one of a fixed set of small tutorial prompts through a single scene instance that
 * registers itself in Awake and starts hidden. Callers use the static Show and Hide, which forward
 * to that instance. Showing adds the object to the notifications camera and animates it in. Hiding
 * animates it out and removes it from the camera only if nothing showed it again in the meantime.
 * The overridden hooks receive the enum value as an int: two of them build per-type layout Params
 * for mobile and PC and pass them to the base, and one returns the description text for the
 * current language.
 */
using UnityEngine;


public class TutorialSmallMessage : OnBoardingMessageBase 
{
	#region STATIC
	/// <summary>
	/// The one live instance. It stays null until Awake runs, so the static Show and Hide return
	/// early before then, and a later Awake on another object replaces it.
	/// </summary>
	private static TutorialSmallMessage instance;
	/// <summary>
	/// Unity's object-to-bool conversion makes this false both when no instance was ever set and
	/// when the instance has been destroyed.
	/// </summary>
	public static bool IsVisible {get {return instance && instance._isVisible;}}
	/// <summary>
	/// Casts the stored int back to the enum, falling back to 0 (None) when there is no instance.
	/// </summary>
	public static Type LastTypeUsed {get {return (Type)(instance ? instance._lastTypeUsed : 0);}}
	#endregion


	#region INIT
	protected override void Awake ()
	{
		base.Awake ();
		// Must be assigned before Hide, because the static Hide returns early while instance is
		// null.
		instance = this;
		// Starts hidden, so the prompt appears only after an explicit Show.
		Hide ();
	}
		
	/// <summary>
	/// Values travel to the base class as ints, so None being 0 matters. None is what LastTypeUsed
	/// reports without an instance, and no switch below has a case for it, so None gets default
	/// Params with _sprite1 and an empty description.
	/// </summary>
	public enum Type
	{
		None,
		StartTheGameByPlacingAUnit,
		UnitsHaveAbilites,
		YouCanPlayOneCardPerTurn,
		SpellsAlsoHaveAbilities,
		HeroesCanBeUsedOncePerMatch,
		PassButton,
	}

	public static void Show (TutorialSmallMessage.Type type_)
	{
		// Returns without showing when no instance has registered yet.
		if (RWUtils.IsNull (instance, "18")) {return;}
		instance.ShowMessage ((int)type_);
	}

	/// <summary>
	/// Order: base show first, then camera registration of the instance's object, then the show
	/// animation.
	/// </summary>
	protected override void ShowMessage (int type_)
	{
		base.ShowMessage (type_);
		ZalteNia.NotificationsCamera.AddGameObject (instance.gameObject);
		ShowAnimate (true);
	}
	#endregion


	#region HIDE
	public static void Hide ()
	{
		if (RWUtils.IsNull (instance, "84")) {return;}
		instance.HideMessage ();
	}

	/// <summary>
	/// Overrides the base hide so that the camera removal is tied to the end of the hide animation.
	/// </summary>
	public override void HideMessage ()
	{
		base.HideMessage (); 
		// The callback checks _isVisible when the animation completes, so a Show that arrives
		// during the hide keeps the object registered with the camera.
		ShowAnimate (false, ()=> {if (!_isVisible) {ZalteNia.NotificationsCamera.RemoveGameObject (gameObject);}});
	}

	#endregion


	#region SET PARAMS MOBILE
	/// <summary>
	/// Mobile layout. Each type starts from default Params with _sprite1 and z 30 in its position,
	/// then its case sets the position, the description offset and the glow. Only
	/// YouCanPlayOneCardPerTurn and PassButton change the text box size and glow scale, and only
	/// PassButton swaps to _sprite2.
	/// </summary>
	protected override void SetParamsMobile (int intType_)
	{
		Type type = (Type)intType_;
		OnBoardingMessageBase.Params params_ = new OnBoardingMessageBase.Params ();
		params_.sprite = _sprite1;

		switch (type) 
		{
			case Type.StartTheGameByPlacingAUnit:
				params_.position = new Vector3 (0, 2.3f, 30);
				params_.descriptionPosition = new Vector3 (0, 5, 0);
				params_.bMessageGlowOn = true;
				break;
			// On mobile this prompt shifts its description 5 units right, widens the text box to
			// 900 by 100 and shrinks the sprite to scale 80.
			case Type.YouCanPlayOneCardPerTurn:
				params_.position = new Vector3 (0, 2.3f, 30);
				params_.descriptionPosition = new Vector3 (5, 5, 0);
				params_.descriptionWidthHeight = new Vector2 (900, 100);
				params_.spriteScale = 80;
				params_.bMessageGlowOn = true;
				params_.messageGlowScale = new Vector3 (1170, 1050, 1170);
				break;
			// UnitsHaveAbilites sits below centre (y -2.5), while the other card prompts sit above
			// it (y 2.3).
			case Type.UnitsHaveAbilites:
				params_.position = new Vector3 (0, -2.5f, 30);
				params_.descriptionPosition = new Vector3 (0, 5, 0);
				params_.bMessageGlowOn = true;
				break;

			case Type.SpellsAlsoHaveAbilities:
				params_.position = new Vector3 (0, 2.3f, 30);
				params_.descriptionPosition = new Vector3 (0, 5, 0);
				params_.bMessageGlowOn = true;
				break;

			// PassButton sits slightly left at y 0 and uses a glow taller than it is wide (840 by
			// 1260) around a 600 by 200 text box.
			case Type.PassButton:
				params_.position = new Vector3 (-0.5f, 0, 30);
				params_.descriptionPosition = new Vector3 (10, 5, 0);
				params_.sprite = _sprite2;
				params_.descriptionWidthHeight = new Vector2 (600, 200);
				params_.bMessageGlowOn = true;
				params_.messageGlowScale = new Vector3 (840, 1260, 840);
				break;

			case Type.HeroesCanBeUsedOncePerMatch:
				params_.position = new Vector3 (0, 2.3f, 30);
				params_.descriptionPosition = new Vector3 (0, 5, 0);
				params_.bMessageGlowOn = true;
				break;
		}

		SetParamsImplement(type, params_);
	}
	#endregion


	#region SET PARAMS PC
	/// <summary>
	/// PC layout, with the same structure as the mobile builder but different values.
	/// UnitsHaveAbilites, SpellsAlsoHaveAbilities and PassButton use sprite scale 90 and a glow
	/// scale with z 1, and SpellsAlsoHaveAbilities sits at y 2.5 instead of 2.3.
	/// </summary>
	protected override void SetParamsPC (int intType_)
	{
		Type type = (Type)intType_;
		OnBoardingMessageBase.Params params_ = new OnBoardingMessageBase.Params ();
		params_.sprite = _sprite1;

		switch (type) 
		{
			case Type.StartTheGameByPlacingAUnit:
				params_.position = new Vector3 (0, 2.3f, 30);
				params_.descriptionPosition = new Vector3 (0, 5, 0);
				params_.bMessageGlowOn = true;
				break;
			// Unlike mobile, the PC version of this prompt keeps the default text box size and an
			// unshifted description offset.
			case Type.YouCanPlayOneCardPerTurn: 
				params_.position = new Vector3 (0, 2.3f, 30);
				params_.descriptionPosition = new Vector3 (0, 5, 0);
				params_.spriteScale = 80;
				params_.bMessageGlowOn = true;
				params_.messageGlowScale = new Vector3 (1170, 1050, 1170);
				break;
			case Type.UnitsHaveAbilites:
				params_.position = new Vector3 (0, -2.5f, 30);
				params_.descriptionPosition = new Vector3 (5, 5, 0);
				params_.descriptionWidthHeight = new Vector2 (1000, 200);
				params_.spriteScale = 90;
				params_.bMessageGlowOn = true;
				params_.messageGlowScale = new Vector3 (1305, 1140, 1);
				break;

			case Type.SpellsAlsoHaveAbilities:
				params_.position = new Vector3 (0, 2.5f, 30);
				params_.descriptionPosition = new Vector3 (5, 5, 0);
				params_.descriptionWidthHeight = new Vector2 (1000, 200);
				params_.spriteScale = 90;
				params_.bMessageGlowOn = true;
				params_.messageGlowScale = new Vector3 (1305, 1140, 1);
				break;

			// PassButton on PC keeps the left offset but uses a smaller 500 by 180 text box and a
			// 760 by 1140 glow.
			case Type.PassButton:
				params_.position = new Vector3 (-0.5f, 0, 30);
				params_.descriptionPosition = new Vector3 (5, 5, 0);
				params_.sprite = _sprite2;
				params_.spriteScale = 90;
				params_.descriptionWidthHeight = new Vector2 (500, 180);
				params_.bMessageGlowOn = true;
				params_.messageGlowScale = new Vector3 (760, 1140, 1);
				break;

			case Type.HeroesCanBeUsedOncePerMatch:
				params_.position = new Vector3 (0, 2.3f, 30);
				params_.descriptionPosition = new Vector3 (0, 5, 0);
				params_.bMessageGlowOn = true;
				break;
		}

		SetParamsImplement(type, params_);
	}
	#endregion


	#region SET PARAMS IMPLEMENTATION
	/// <summary>
	/// Converts the enum back to int for the base's protected setter, so both platform builders end
	/// through the same call.
	/// </summary>
	private void SetParamsImplement (Type type_, OnBoardingMessageBase.Params params_)
	{
		SetParamsImplementProtected((int)type_, params_);
	}
	#endregion


	#region DESCRIPTION
	/// <summary>
	/// Chooses first by prompt type, then by UserProfile.CurrentLanguage. The result starts empty,
	/// so None, any type without a case, or a language without a case returns an empty string. Tags
	/// such as &lt;color=yellow&gt; are rich-text markup kept inside the strings.
	/// </summary>
	protected override string GetDescriptionText (int intType_)
	{
		Type type = (Type)intType_;
		string sDescriptionText = string.Empty;
		switch (type) 
		{
			case Type.StartTheGameByPlacingAUnit: 
				switch (UserProfile.CurrentLanguage)
				{
					case UserProfile.LanguageType.EN:
						sDescriptionText = "Start the game by placing a <color=yellow>Unit</color> on the Battlefield.";
						break;
					case UserProfile.LanguageType.FAR:
						sDescriptionText = "بازی را با قرار دادن یک یونیت در میدان نبرد آغاز کنید.";
						break;
					case UserProfile.LanguageType.RU:
						sDescriptionText = "Начните игру с размещения <color=yellow>юнита</color> на поле битвы.";
						break;
					case UserProfile.LanguageType.HE:
						sDescriptionText = "StartTheGameByPlacingAUnit";
						break;
					case UserProfile.LanguageType.POR:
						sDescriptionText = "Inicie o jogo colocando uma <color=yellow>Unidade</color> no Campo de Batalha.";
						break;
					case UserProfile.LanguageType.GER:
						sDescriptionText = "StartTheGameByPlacingAUnit";
						break;
					case UserProfile.LanguageType.FR:
						sDescriptionText = "StartTheGameByPlacingAUnit";
						break;
					default:break;
				}
				break;

			case Type.YouCanPlayOneCardPerTurn: 
				switch (UserProfile.CurrentLanguage)
				{
					case UserProfile.LanguageType.EN:
						sDescriptionText = "You can play <color=yellow>one card per turn.</color>";
						break;
					case UserProfile.LanguageType.FAR:
						sDescriptionText = "میتونی در هر نوبت یک کارت بازی کنی.";
						break;
					case UserProfile.LanguageType.RU:
						sDescriptionText = "Вы можете сыграть <color=yellow>одну карту за ход.</color>";
						break;
					case UserProfile.LanguageType.HE:
						sDescriptionText = "YouCanPlayOneCardPerTurn";
						break;
					case UserProfile.LanguageType.POR:
						sDescriptionText = "Você pode jogar <color=yellow>uma carta por vez.</color>";
						break;
					case UserProfile.LanguageType.GER:
						sDescriptionText = "YouCanPlayOneCardPerTurn";
						break;
					case UserProfile.LanguageType.FR:
						sDescriptionText = "YouCanPlayOneCardPerTurn";
						break;
					default:break;
				}
				break;

			case Type.UnitsHaveAbilites: 
				switch (UserProfile.CurrentLanguage)
				{
					case UserProfile.LanguageType.EN:
						sDescriptionText = "Some <color=yellow>Units have Abilities,</color> that may affect other Units in the game.";
						break;
					case UserProfile.LanguageType.FAR:
						sDescriptionText = "برخی از یونیتها توانایی دارند که میتوانند بر روی یونیتهای دیگر میدان تاثیر بگذارند.";
						break;
					case UserProfile.LanguageType.RU:
						sDescriptionText = "У некоторых <color=yellow>юнитов есть способности,</color> влияющие на другие юниты в игре.";
						break;
					case UserProfile.LanguageType.HE:
						sDescriptionText = "UnitsHaveAbilites";
						break;
					case UserProfile.LanguageType.POR:
						sDescriptionText = "Algumas <color=yellow>Unidades têm habilidades,</color> que podem afetar outras Unidades no jogo.";
						break;
					case UserProfile.LanguageType.GER:
						sDescriptionText = "UnitsHaveAbilites";
						break;
					case UserProfile.LanguageType.FR:
						sDescriptionText = "UnitsHaveAbilites";
						break;
					default:break;
				}
				break;

			case Type.SpellsAlsoHaveAbilities:
				switch (UserProfile.CurrentLanguage)
				{
					case UserProfile.LanguageType.EN:
						sDescriptionText = "<color=yellow>Spells</color> also have Abilities but no Power Value.";
						break;
					case UserProfile.LanguageType.FAR:
						sDescriptionText = "طلسم ها هم توانایی دارند اما ارزش قدرتی ندارند.";
						break;
					case UserProfile.LanguageType.RU:
						sDescriptionText = "<color=yellow>Заклинания</color> тоже имеют способности, но не имеют силы.";
						break;
					case UserProfile.LanguageType.HE:
						sDescriptionText = "SpellsAlsoHaveAbilities";
						break;
					case UserProfile.LanguageType.POR:
						sDescriptionText = "<color=yellow>Magias</color> também possuem habilidades, mas nenhum valor de Poder.";
						break;
					case UserProfile.LanguageType.GER:
						sDescriptionText = "SpellsAlsoHaveAbilities";
						break;
					case UserProfile.LanguageType.FR:
						sDescriptionText = "SpellsAlsoHaveAbilities";
						break;
					default:break;
				}
				break;

			case Type.HeroesCanBeUsedOncePerMatch: 
				switch (UserProfile.CurrentLanguage)
				{
					case UserProfile.LanguageType.EN:
						// The \n splits this prompt into two lines, and the RU and POR versions do
						// the same.
						sDescriptionText = "Your Opponent has used his <color=yellow>Hero.</color>\nHeroes can be used once per match.";
						break;
					case UserProfile.LanguageType.FAR:
						sDescriptionText = "حریف شما از قهرمان خود استفاده کرده است. قهرمانان در هر مسابقه فقط یک بار میتوانند مورد استفاده قرار گیرند.";
						break;
					case UserProfile.LanguageType.RU:
						sDescriptionText = "Противник использовал своего <color=yellow>героя.</color>\nГерои могут ходить один раз за матч.";
						break;
					case UserProfile.LanguageType.HE:
						sDescriptionText = "HeroesCanBeUsedOncePerMatch";
						break;
					case UserProfile.LanguageType.POR:
						sDescriptionText = "O seu Oponente usou seu <color=yellow>Herói.</color>\nHeróis podem ser usado uma vez por jogo.";
						break;
					case UserProfile.LanguageType.GER:
						sDescriptionText = "HeroesCanBeUsedOncePerMatch";
						break;
					case UserProfile.LanguageType.FR:
						sDescriptionText = "HeroesCanBeUsedOncePerMatch";
						break;
					default:break;
				}
				break;
			// PassButton text refers to holding the button, matching the PassButton layout above.
			case Type.PassButton:
				switch (UserProfile.CurrentLanguage)
				{
					case UserProfile.LanguageType.EN:
						sDescriptionText = "Hold <color=yellow>PASS</color> to finish the round!";
						break;
					case UserProfile.LanguageType.FAR:
						sDescriptionText = "برای پایان دادن راند روی دکمه عبور کن فشار دهید.";
						break;
					case UserProfile.LanguageType.RU:
						sDescriptionText = "Держите кнопку <color=yellow>ЗАВЕРШИТЬ</color> нажатой для завершения раунда!";
						break;
					case UserProfile.LanguageType.HE:
						sDescriptionText = "HeroesCanBeUsedOncePerMatch";
						break;
					case UserProfile.LanguageType.POR:
						sDescriptionText = "Segure <color=yellow>PASSAR</color> para terminar a rodada!";
						break;
					case UserProfile.LanguageType.GER:
						sDescriptionText = "HeroesCanBeUsedOncePerMatch";
						break;
					case UserProfile.LanguageType.FR:
						sDescriptionText = "HeroesCanBeUsedOncePerMatch";
						break;
					default:break;
				}
				break;
		}

		return sDescriptionText;
	}
	#endregion
}
