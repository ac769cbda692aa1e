/*
 * Moves, and optionally rescales, this object's local transform to per-platform values when it
 * starts and each time it is enabled. Each Params entry tagged Desktop or Mobile is applied only
 * when RWUtils reports that platform. Entries are applied in list order, so if one platform has
 * duplicate entries the last one wins. A context-menu command records the current transform into
 * the entry for the current platform.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

    /// <summary>
    /// the objc here will fit the specific platform
    /// that means we can specify a position Mobile and ia position for Desktop
    /// </summary>
    public class RWFitToPlatform : MonoBehaviour
    {
        public enum Type
        {
            Desktop,
            Mobile
        }

        [Serializable]
        public class Params
        {
            public Type type;
            public Vector3 position;
            /// <summary>
            /// A zero scale means the current scale is kept; see Apply.
            /// </summary>
            public Vector3 scale = Vector3.zero;
        }

        [SerializeField]
        List<Params> _params = new List<Params>();

        void Start()
        {
            ApplyProperParams();
        }

        private void OnEnable()
        {
            // Reapplies the values on every enable, in addition to Start.
            ApplyProperParams();
        }

        void ApplyProperParams()
        {
            foreach (Params p in _params)
            {
                if (RWUtils.IsNull(p, "1"))
                {
                    continue;
                }

                switch (p.type)
                {
                    case Type.Desktop:
                        if (RWUtils.IsDesktop)
                        {
                            Apply(p);
                        }
                        break;
                    case Type.Mobile:
                        if (RWUtils.IsMobile)
                        {
                            Apply(p);
                        }
                        break;
                }
            }
        }

        void Apply (Params params_)
        {
            if (RWUtils.IsNull(params_, "1"))
            {
                return;
            }
            transform.localPosition = params_.position;
            // Example: an entry with scale (0,0,0) moves the object but leaves its localScale
            // unchanged.
            if (params_.scale != Vector3.zero)
            {
                transform.localScale = params_.scale;
            }
        }

        [ContextMenu("Set for current platform")]
        void SetForCurrentPlatform()
        {
            Params params_ = null;
            // Any non-desktop platform is treated as mobile here, while ApplyProperParams checks
            // IsMobile separately.
            if (RWUtils.IsDesktop)
            {
                // Find returns the first entry of that type; if none exists, one is created and
                // appended.
                params_ = _params.Find(x => x.type == Type.Desktop);
                if (params_ == null)
                {
                    params_ = new Params();
                    params_.type = Type.Desktop;
                    _params.Add(params_);
                }
            }
            else
            {
                // we are mobile;
                params_ = _params.Find(x => x.type == Type.Mobile);
                if (params_ == null)
                {
                    params_ = new Params();
                    params_.type = Type.Mobile;
                    _params.Add(params_);
                }
            }
            params_.position = transform.localPosition;
            // Records the actual scale, so after this command the entry will also set the scale
            // when applied.
            params_.scale = transform.localScale;
        }
    }
