/*
 * Base for the deck builder's crafting buttons. It hides the button when disabled, drives a
 * press-highlight value on a shared material, and spawns a click effect only when enabled.
 * Subclasses call OnClick and SetEnabledInternal for these.
 */
using UnityEngine;

namespace DeckBuilder
{
    public abstract class CraftingButtonBase : Button3DBase
    {
        //serialized fields
        [SerializeField] private MeshRenderer _pressMeshEffect;
        [SerializeField] private GameObject clickedEffectPrefab;

        //unity's events methods

        protected override void Awake()
        {
            base.Awake();
            // Set after base.Awake so that the disabled state renders the button invisible.
            _bInvisibleInDisabledState = true;
        }

        //Button3DBase's methods
        public override void SetPressed(bool isPressed)
        {
            base.SetPressed(isPressed);

            if(_pressMeshEffect.IsValid("30"))
            {
                // The craft button uses intensities 1 (pressed) and 0.5 (released); every other
                // subclass uses 0.5 and 0.
                bool bCraft_ = (GetType() == typeof(CraftButton));
                float pressedIntensity_ = bCraft_ ? 1 : 0.5f;
                float unpressedIntensity_ = bCraft_ ? 0.5f : 0f;
                // Writes to sharedMaterial, so every renderer using that material changes too.
                _pressMeshEffect.sharedMaterial.SetFloat("_MaskIntensity", isPressed ? pressedIntensity_ : unpressedIntensity_);
            }
        }

        protected void SetEnabledInternal(bool bEnabled_)
        {
            SetState(bEnabled_ ? State.Normal : State.Disabled);
        }

        //protected virtual methods

        protected virtual void OnClick()
        {
            if (CurrentState == State.Disabled) { return; }
            // Disabled buttons never get here, so they spawn no effect.
            RWUtils.Spawn(clickedEffectPrefab, this.transform, 2f, "EnlargedCard");
        }
    }
}
