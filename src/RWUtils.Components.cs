using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using ZalteNia;

public static partial class RWUtils
{
    #region Components

    public static void SetEnabled(this Renderer this_, bool bEnabled_, string logIfError_ = "")
    {
        if (this_.IsNull(logIfError_))
        {
            return;
        }
        this_.enabled = bEnabled_;
    }

    public static void SetEnabled(this Collider this_, bool bEnabled_, string logIfError_ = "")
    {
        if (this_.IsNull(logIfError_))
        {
            return;
        }
        this_.enabled = bEnabled_;
    }

    public static void SetEnabled(this Behaviour this_, bool bEnabled_, string logIfError_ = "")
    {
        if (this_.IsNull(logIfError_))
        {
            return;
        }
        this_.enabled = bEnabled_;
    }

    /// <summary>
    /// Shows mesh_ on the object's mesh filter (a renderer is passed for the object it draws).
    /// </summary>
    public static void SetSharedMesh(this Component this_, Mesh mesh_, string logIfError_ = "")
    {
        if (this_.IsNull(logIfError_))
        {
            return;
        }
        MeshFilter filter_ = this_ as MeshFilter ?? this_.GetComponent<MeshFilter>();
        if (filter_.IsNull(logIfError_ + " MeshFilter"))
        {
            return;
        }
        filter_.sharedMesh = mesh_;
    }

    public static GameObject GetGameObject(this Component this_, string logIfError_ = "")
    {
        return this_.IsNull(logIfError_) ? null : this_.gameObject;
    }

    public static Transform GetTransform(this Component this_, string logIfError_ = "")
    {
        return this_.IsNull(logIfError_) ? null : this_.transform;
    }

    public static Transform GetTransform(this GameObject this_, string logIfError_ = "")
    {
        return this_.IsNull(logIfError_) ? null : this_.transform;
    }

    public static Transform GetParent(this Component this_, string logIfError_ = "")
    {
        return this_.IsNull(logIfError_) ? null : this_.transform.parent;
    }

    #endregion

    #region Transforms

    /// <summary>
    /// The world position (Vector3.zero when the object is null).
    /// </summary>
    public static Vector3 GetPosition(this Component this_, string logIfError_ = "")
    {
        return this_.IsNull(logIfError_) ? Vector3.zero : this_.transform.position;
    }

    public static Vector3 GetLocalPosition(this Component this_, string logIfError_ = "")
    {
        return this_.IsNull(logIfError_) ? Vector3.zero : this_.transform.localPosition;
    }

    public static void SetLocalPosition(this Component this_, Vector3 position_, string logIfError_ = "")
    {
        if (this_.IsNull(logIfError_))
        {
            return;
        }
        this_.transform.localPosition = position_;
    }

    public static void SetLocalPosition(this GameObject this_, Vector3 position_, string logIfError_ = "")
    {
        if (this_.IsNull(logIfError_))
        {
            return;
        }
        this_.transform.localPosition = position_;
    }

    public static void SetLocalPositionX(this Transform this_, float x_)
    {
        if (this_.IsNull("SetLocalPositionX"))
        {
            return;
        }
        Vector3 position_ = this_.localPosition;
        position_.x = x_;
        this_.localPosition = position_;
    }

    public static void SetScale(this Component this_, Vector3 scale_, string logIfError_ = "")
    {
        if (this_.IsNull(logIfError_))
        {
            return;
        }
        this_.transform.localScale = scale_;
    }

    public static void SetUniformScale(this Transform this_, float scale_)
    {
        if (this_.IsNull("SetUniformScale"))
        {
            return;
        }
        this_.localScale = Vector3.one * scale_;
    }

    public static void SetSiblingIndex(this Component this_, int index_)
    {
        if (this_.IsNull("SetSiblingIndex"))
        {
            return;
        }
        this_.transform.SetSiblingIndex(index_);
    }

    /// <summary>
    /// Gives to_ the local position, rotation and scale of from_.
    /// </summary>
    public static void CopyLocalFrom(this Transform to_, Transform from_)
    {
        if (to_.IsNull("CopyLocalFrom to_") || from_.IsNull("CopyLocalFrom from_"))
        {
            return;
        }
        to_.localPosition = from_.localPosition;
        to_.localRotation = from_.localRotation;
        to_.localScale = from_.localScale;
    }

    #endregion

    #region Spawning and layers

    /// <summary>
    /// An instance of prefab_ under parent_, on layer_ (with its children) when one is given,
    /// destroyed after destroyAfter_ seconds when that is not negative.
    /// </summary>
    public static GameObject Spawn(this GameObject prefab_, Transform parent_ = null, float destroyAfter_ = -1f, string layer_ = "")
    {
        if (prefab_.IsNull("Spawn prefab_"))
        {
            return null;
        }
        GameObject instance_ = parent_ != null ? UnityEngine.Object.Instantiate(prefab_, parent_) : UnityEngine.Object.Instantiate(prefab_);
        if (!string.IsNullOrEmpty(layer_))
        {
            SetLayer(instance_, layer_, true);
        }
        if (destroyAfter_ >= 0f)
        {
            UnityEngine.Object.Destroy(instance_, destroyAfter_);
        }
        return instance_;
    }

    public static GameObject Spawn(this Component prefab_, Transform parent_ = null, float destroyAfter_ = -1f, string layer_ = "")
    {
        return Spawn(prefab_ == null ? null : prefab_.gameObject, parent_, destroyAfter_, layer_);
    }

    public static void SetLayer(this GameObject this_, string layer_, bool bIncludeChildren_ = true)
    {
        if (this_.IsNull("SetLayer " + layer_))
        {
            return;
        }
        int layerIndex_ = LayerMask.NameToLayer(layer_);
        if (layerIndex_ < 0)
        {
            RWDebug.LogError("SetLayer: no layer called " + layer_);
            return;
        }
        SetLayerIndex(this_.transform, layerIndex_, bIncludeChildren_);
    }

    static void SetLayerIndex(Transform transform_, int layer_, bool bIncludeChildren_)
    {
        transform_.gameObject.layer = layer_;
        if (!bIncludeChildren_)
        {
            return;
        }
        for (int i = 0; i < transform_.childCount; i++)
        {
            SetLayerIndex(transform_.GetChild(i), layer_, true);
        }
    }

    /// <summary>
    /// Registers the object with the camera that draws its layer, which keeps that camera on.
    /// </summary>
    public static void AddToProperCameraLayerList(this GameObject gameObject_)
    {
        Action<GameObject> add_;
        Action<GameObject> remove_;
        if (GetCameraListFor(gameObject_, out add_, out remove_))
        {
            add_(gameObject_);
        }
    }

    public static void RemoveFromCurrentLayerCameraLayerList(this GameObject gameObject_)
    {
        Action<GameObject> add_;
        Action<GameObject> remove_;
        if (GetCameraListFor(gameObject_, out add_, out remove_))
        {
            remove_(gameObject_);
        }
    }

    /// <summary>
    /// The camera lists of the object's layer; the Default and UI layers are drawn by cameras
    /// that are always on and have none.
    /// </summary>
    static bool GetCameraListFor(GameObject gameObject_, out Action<GameObject> add_, out Action<GameObject> remove_)
    {
        add_ = null;
        remove_ = null;
        if (gameObject_.IsNull("GetCameraListFor"))
        {
            return false;
        }
        switch (GetLayer(gameObject_))
        {
            case Constants.CAMERA_LAYERS.Menus: add_ = MenusCamera.AddGameObject; remove_ = MenusCamera.RemoveGameObject; break;
            case Constants.CAMERA_LAYERS.GameCardAnimations: add_ = GameCardAnimationsCamera.AddGameObject; remove_ = GameCardAnimationsCamera.RemoveGameObject; break;
            case Constants.CAMERA_LAYERS.DraggedCard: add_ = DraggedCardCamera.AddGameObject; remove_ = DraggedCardCamera.RemoveGameObject; break;
            case Constants.CAMERA_LAYERS.EnlargedCard: add_ = EnlargedCardCamera.AddGameObject; remove_ = EnlargedCardCamera.RemoveGameObject; break;
            case Constants.CAMERA_LAYERS.MatchHistory: add_ = MatchHistoryCamera.AddGameObject; remove_ = MatchHistoryCamera.RemoveGameObject; break;
            case Constants.CAMERA_LAYERS.InvisibleMaskEffects: add_ = InvisibleMaskEffectsCamera.AddGameObject; remove_ = InvisibleMaskEffectsCamera.RemoveGameObject; break;
            case Constants.CAMERA_LAYERS.Notifications: add_ = NotificationsCamera.AddGameObject; remove_ = NotificationsCamera.RemoveGameObject; break;
            default: return false;
        }
        return true;
    }

    #endregion

    #region Effects

    /// <summary>
    /// Starts or stops the particle systems of the effect; a stopped effect keeps its live
    /// particles until they die out.
    /// </summary>
    public static void Emit(this GameObject effect_, bool bEmit_)
    {
        if (effect_ == null)
        {
            return;
        }
        if (bEmit_ && !effect_.activeSelf)
        {
            effect_.SetActive(true);
        }
        foreach (ParticleSystem iParticles_ in effect_.GetComponentsInChildren<ParticleSystem>())
        {
            if (bEmit_)
            {
                iParticles_.Play();
            }
            else
            {
                iParticles_.Stop();
            }
        }
    }

    public static void Emit(List<GameObject> effects_, bool bEmit_)
    {
        if (effects_ != null)
        {
            effects_.ForEach(x => Emit(x, bEmit_));
        }
    }

    const float EFFECTS_FADE_OUT_DURATION = 0.3f;

    /// <summary>
    /// Fades the colours of the effect's renderers to transparent.
    /// </summary>
    public static void FadeEffectsOut(this GameObject this_)
    {
        if (this_ == null)
        {
            return;
        }
        foreach (Renderer iRenderer_ in this_.GetComponentsInChildren<Renderer>())
        {
            if (iRenderer_.material != null)
            {
                Color clear_ = iRenderer_.material.color;
                clear_.a = 0f;
                AnimateToColor(iRenderer_.material, MBInstance.Instance, clear_, EFFECTS_FADE_OUT_DURATION);
            }
        }
    }

    public static Sprite CreateSprite(Texture2D texture_)
    {
        if (texture_.IsNull("CreateSprite texture_"))
        {
            return null;
        }
        return Sprite.Create(texture_, new Rect(0f, 0f, texture_.width, texture_.height), new Vector2(0.5f, 0.5f));
    }

    #endregion

    #region Animations

    /// <summary>
    /// The names of the animation's clips, in their order.
    /// </summary>
    public static List<string> GetAnimationsNames(this Animation this_)
    {
        List<string> names_ = new List<string>();
        if (this_.IsNull("GetAnimationsNames"))
        {
            return names_;
        }
        foreach (AnimationState iState_ in this_)
        {
            names_.Add(iState_.name);
        }
        return names_;
    }

    /// <summary>
    /// Plays the index_'th clip; bInstantly_ jumps to its end.
    /// </summary>
    public static void RWPlay(this Animation this_, List<string> names_, int index_, bool bInstantly_ = false)
    {
        string name_ = Get(names_, index_, "RWPlay index " + index_);
        if (this_.IsNull("RWPlay") || name_ == null)
        {
            return;
        }
        this_.Play(name_);
        if (bInstantly_)
        {
            this_[name_].normalizedTime = 1f;
        }
    }

    public static float GetAnimationLength(this Animation this_, List<string> names_, int index_)
    {
        string name_ = Get(names_, index_, "GetAnimationLength index " + index_);
        if (this_.IsNull("GetAnimationLength") || name_ == null)
        {
            return 0f;
        }
        return this_[name_].length;
    }

    #endregion

    #region Grids

    /// <summary>
    /// Lays the grid's cards out centred on it (UIGrid.Center), for callers that hold the grid in
    /// a field that may be empty.
    /// </summary>
    public static void Center(UIGrid grid_, bool bAnimateSmoothly_, bool bIncludeZ_, bool bFinishOnArrival_, Action onFinish_ = null)
    {
        if (grid_.IsNull("Center UIGrid"))
        {
            Run(onFinish_);
            return;
        }
        grid_.Center(bAnimateSmoothly_, bIncludeZ_, bFinishOnArrival_, onFinish_);
    }

    /// <summary>
    /// Puts the grid's cards in their centred places at once.
    /// </summary>
    public static void SnapCenter(UIGrid grid_)
    {
        Center(grid_, false, true, false, null);
    }

    /// <summary>
    /// Places transforms_ where the grid would put them as its children (UIGrid.PositionAsIfChildren).
    /// </summary>
    public static void PositionAsIfChildren(UIGrid grid_, List<Transform> transforms_, bool bCentered_ = true, bool bIncludeZ_ = false)
    {
        if (grid_.IsNull("PositionAsIfChildren grid_"))
        {
            return;
        }
        grid_.PositionAsIfChildren(transforms_, bCentered_, bIncludeZ_);
    }

    #endregion

    #region Scenes and input

    public static Constants.SceneName GetNameAsEnum(this Scene this_, string logIfError_ = "")
    {
        return GetAsEnum<Constants.SceneName>(this_.name, logIfError_);
    }

    /// <summary>
    /// Shows the progress bar and loads the scene behind it, holding the current picture for a
    /// second as the match start does.
    /// </summary>
    public static void LoadSceneWhileInProgressBar(string sceneName_)
    {
        ProgressBar.Show(() => RWSceneLoader.Load(sceneName_, 1f, true));
    }

    /// <summary>
    /// The object NGUI has under the pointer (null when none).
    /// </summary>
    public static GameObject GetGameObjectUnderMouseCursor()
    {
        return UICamera.hoveredObject;
    }

    /// <summary>
    /// Whether the pointer is over this object or one of its children.
    /// </summary>
    public static bool GetIsUnderTheMouseCursor(this Component this_)
    {
        GameObject hovered_ = GetGameObjectUnderMouseCursor();
        if (this_ == null || hovered_ == null)
        {
            return false;
        }
        return hovered_.transform == this_.transform || hovered_.transform.IsChildOf(this_.transform);
    }

    /// <summary>
    /// A developer's note on screen: logged, and only in debug builds when bDebugOnly_.
    /// </summary>
    public static void CreateSimpleTemporaryMessage(bool bDebugOnly_, Transform parent_, string text_, float duration_, string canvasName_)
    {
        if (bDebugOnly_ && !RWDebug.IsDebug)
        {
            return;
        }
        RWDebug.LogWarning("[" + canvasName_ + " for " + duration_ + "s] " + text_);
    }

    #endregion

    #region Misc

    public static List<TOut> GetFrom<TIn, TOut>(List<TIn> this_, Func<TIn, TOut> convert_)
    {
        return this_ == null || convert_ == null ? new List<TOut>() : this_.ConvertAll(x => convert_(x));
    }

    /// <summary>
    /// The next rarer rarity (Basic, Rare, Unique, Mythical); Mythical and Hero stay.
    /// </summary>
    public static Card.Rarity GetAbove(this Card.Rarity this_)
    {
        switch (this_)
        {
            case Card.Rarity.Basic: return Card.Rarity.Rare;
            case Card.Rarity.Rare: return Card.Rarity.Unique;
            case Card.Rarity.Unique: return Card.Rarity.Mythical;
            default: return this_;
        }
    }

    /// <summary>
    /// The next commoner rarity; Basic and Hero stay.
    /// </summary>
    public static Card.Rarity GetBelow(this Card.Rarity this_)
    {
        switch (this_)
        {
            case Card.Rarity.Mythical: return Card.Rarity.Unique;
            case Card.Rarity.Unique: return Card.Rarity.Rare;
            case Card.Rarity.Rare: return Card.Rarity.Basic;
            default: return this_;
        }
    }

    /// <summary>
    /// A chest's name in the player's language ("chest1" shows as "Chest 1" when the language
    /// lacks it).
    /// </summary>
    public static string GetDisplayName(VirtualGood.Type type_)
    {
        string text_ = RWUIMultilanguageManager.GetString("Global", "Chests", type_.ToString());
        string fallback_ = System.Text.RegularExpressions.Regex.Replace(type_.ToString(), "([a-z])([A-Z0-9])", "$1 $2");
        fallback_ = fallback_.Length > 0 ? char.ToUpper(fallback_[0]) + fallback_.Substring(1) : fallback_;
        return GetOtherStringIfNullOrEmptyForMultilanguage(text_, fallback_, "GetDisplayName " + type_);
    }

    #endregion
}
