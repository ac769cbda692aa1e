/*
 * Shows the deck builder's larger onboarding message, which has one real type, MinimumCardsAmount.
 * Static Show and Hide reach the last instance to awake. That instance runs the base ShowMessage
 * or HideMessage and then plays the show or hide animation. The overrides SetParamsMobile,
 * SetParamsPC, GetHeadlineText and GetDescriptionText supply layout and text for each type, keyed
 * by the int form of Type.
 */
using UnityEngine;
using System;
using TMPro;

namespace ZalteNia.DeckBuilder
{
	public class OnBoardingDeckBuilderMessage : OnBoardingMessageBiggerBase 
	{
        public enum Type
        {
            None,
            MinimumCardsAmount
        }

        private static OnBoardingDeckBuilderMessage instance;

		public static OnBoardingDeckBuilderMessage.Type LastTypeUsed
		{
            get
			{
				// Returns None (0) when no instance exists; otherwise it casts the base class's
				// stored last type back to this enum.
				return (OnBoardingDeckBuilderMessage.Type)(instance ? instance._lastTypeUsed : 0);
			}
		}

		protected override void Awake()
	    {
	        base.Awake();
	        instance = this;
	    }
		
		public static void Show(OnBoardingDeckBuilderMessage.Type type_, Action onClick_ = null)
		{
			if (RWUtils.IsNull(instance, "18"))
			{
				return;
			}
			
			// onClick_ is passed on to the base unchanged, and the default allows null.
			instance.ShowMessage((int)type_, onClick_);
		}
		
		protected override void ShowMessage(int type_, Action onClick_)
		{
            base.ShowMessage(type_, onClick_);
	        
			// Runs after the base call, so the animation starts once the base ShowMessage has
			// finished its work for this type.
			ShowAnimate(true);
		}

		public static void Hide()
		{
			if (RWUtils.IsNull(instance, "93"))
			{
				return;
			}
			
			instance.HideMessage();
		}
		
		public override void HideMessage()
		{
			base.HideMessage();

			ShowAnimate(false);
		}

		protected override void SetParamsMobile(int intType_)
		{
			OnBoardingDeckBuilderMessage.Type type_ = (OnBoardingDeckBuilderMessage.Type)intType_;

			ParamsBigger output_ = new ParamsBigger();

			// This is the default sprite for any type without a case. Only MinimumCardsAmount
			// replaces it with _sprite2 and sets position, glow and button fields; other types
			// keep the ParamsBigger defaults.
			output_.sprite = _sprite1;

			switch (type_) 
			{
	            case OnBoardingDeckBuilderMessage.Type.MinimumCardsAmount:
					output_.position = new Vector3(0, 1, 30);
					output_.spriteWidthHeight = new Vector2(0.9f, 0.9f);
					output_.continueButtonPosition = new Vector3(0, -250, 0);
					output_.sprite = _sprite2;
					output_.descriptionPosition = new Vector3(0, 5, 0);
					output_.bMessageGlowOn = true;
					output_.bMessageGlow2On = true;
					output_.messageGlow2Scale = new Vector3(344.7f, 309.0f, 332.8f);

					output_.continueButtonText = Get_GotIt_ButtonText();
	                break;
			}

			// Both platform variants end here, and the ParamsBigger is passed as its Params base
			// type.
			SetParamsImplement(type_, output_);
		}

		protected override void SetParamsPC(int intType_)
		{
			// For MinimumCardsAmount this sets the same values as SetParamsMobile, so a layout
			// change made in one must be copied to the other to keep both platforms alike.
			OnBoardingDeckBuilderMessage.Type type_ = (OnBoardingDeckBuilderMessage.Type)intType_;

			ParamsBigger output_ = new ParamsBigger();
			
			output_.sprite = _sprite1;

			switch (type_) 
			{
	            case OnBoardingDeckBuilderMessage.Type.MinimumCardsAmount:
					output_.position = new Vector3(0, 1, 30);
					output_.spriteWidthHeight = new Vector2(0.9f, 0.9f);
					output_.continueButtonPosition = new Vector3(0, -250, 0);
					output_.sprite = _sprite2;
					output_.descriptionPosition = new Vector3(0, 5, 0);
					output_.bMessageGlowOn = true;
					output_.bMessageGlow2On = true;
					output_.messageGlow2Scale = new Vector3(344.7f, 309.0f, 332.8f);

					output_.continueButtonText = Get_GotIt_ButtonText();
                    break;
			}

			SetParamsImplement(type_, output_);
		}
		
		private void SetParamsImplement(OnBoardingDeckBuilderMessage.Type type_, Params params_)
		{
			SetParamsImplementProtected((int)type_, params_);
		}

		
	    protected override string GetHeadlineText(int intType_)
		{
            OnBoardingDeckBuilderMessage.Type type_ = (OnBoardingDeckBuilderMessage.Type)intType_;

            // MinimumCardsAmount has no headline, so every type yields an empty string.
            string output_ = string.Empty;
			
			switch (type_) 
			{
			case OnBoardingDeckBuilderMessage.Type.MinimumCardsAmount:
                output_ = string.Empty;
				break;
			}
			
			return output_;
		}
		
	    protected override string GetDescriptionText(int intType_)
		{
            OnBoardingDeckBuilderMessage.Type type_ = (OnBoardingDeckBuilderMessage.Type)intType_;

            string output_ = string.Empty;
			
			switch (type_) 
			{
			    case OnBoardingDeckBuilderMessage.Type.MinimumCardsAmount:
                    // Text is picked by the current profile language. A language without a case
                    // keeps the empty string.
                    switch (UserProfile.CurrentLanguage) 
			        {
			        case UserProfile.LanguageType.EN:
			            // The color tags are rich-text markup and \n breaks the line. The counts
			            // 20 and 6 are written into the text, not read from any deck rule.
			            output_ = "A Deck must contain at least\n<color=yellow>20 Units and 6 Spells.</color>";
			            break;
			        
			        case UserProfile.LanguageType.FAR:
			            output_ = "یک دسته کارت باید شامل حداقل 20 یونیت و 6 طلسم باشد.";
			            break;
					
					case UserProfile.LanguageType.RU:
						output_ = "В состав колоды должно входить не менее\n<color=yellow>20 юнитов и 6 заклинаний.</color>";
						break;
					
					case UserProfile.LanguageType.HE:
						output_ = "MinimumCardsAmount";
						break;
					
					case UserProfile.LanguageType.POR:
						output_ = "Um Baralho deve conter, pelo menos,\n<color=yellow>20 Unidades e 6 Magias.</color>";
						break;

                    case UserProfile.LanguageType.GER:
						output_ = "MinimumCardsAmount";
						break;

                    case UserProfile.LanguageType.FR:
						output_ = "MinimumCardsAmount";
						break;
			        }
                    break;
			}
			
			return output_;
		}
	}
}
