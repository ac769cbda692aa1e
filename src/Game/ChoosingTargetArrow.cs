/*
 * A single scene instance draws an arrow from an origin transform to the pointer while a target is
 * being chosen, and static methods reach it through `instance`, logging an error and doing nothing
 * when it is null. Activate moves it to the origin, registers it with the RWUpdate loop and sets
 * visibility. Each RWUpdate then follows the origin, projects the pointer onto the arrow's z
 * plane, and rotates, stretches and scrolls the arrow toward that point. Deactivate hides it,
 * unregisters it and parks it out of view. While `_bPreventShowing` is set, the arrow can be
 * hidden but not shown.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
namespace Game
{
    //This is the script that shows the arrow in the actual game
    public class ChoosingTargetArrow : MonoBehaviour, IRWUpdate
    {
        [SerializeField] private GameObject arrowContainer = null;
        [SerializeField] private MeshRenderer arrowBody = null;
        [SerializeField] private GameObject arrowHead = null;
        private Transform _meshTransform = null;
        private Transform _parent =null;
        /// <summary>
        /// Pointer position projected into the world, using the arrow's own z; rewritten every
        /// RWUpdate.
        /// </summary>
        private Vector3 target_;
        private bool _bEnabled = false;    
        private bool _bPreventShowing = false; //can be edited by SetPreventFromShowing
        private Vector3 newPosition;


        /// <summary>
        /// Overwritten each RWUpdate with the container-to-pointer distance, so the serialized
        /// value only matters before the first update.
        /// </summary>
        [SerializeField] private float distance = 1f;
        /// <summary>
        /// Horizontal scale factor per world unit of distance; between 0.5 and 1.7 units it is
        /// divided by distanceMultiplierDenominator, e.g. 0.187 / 1.5 ≈ 0.125.
        /// </summary>
        [SerializeField] private float distanceMultiplier = 0.187f;
        [SerializeField] private float distanceMultiplierDenominator = 1.5f;
        /// <summary>
        /// Texture tiling along the body is distance divided by this, so with 7 a 7-unit arrow
        /// tiles once and a 14-unit arrow twice.
        /// </summary>
        [SerializeField] private float arrowbodyStretchDenominator = 7.0f;
        [SerializeField] private float arrowbodyMoveSpeedDenominator = 3f;
        [SerializeField] private float arrowbodyEmissionLimit = 2f;
        [SerializeField] private float arrowbodyEmissionStartPosition = 1f;


        //---UPDATE STUFF---
        //FROM IRWUPDATE
        // IRWUPDATE PROPERTIES

        public bool IsUpdating { get; set; }


        public static ChoosingTargetArrow instance;

        private void Awake()
        {
            // Each Awake overwrites the static reference, so the most recently awoken arrow is the
            // one the static methods drive.
            instance = this;
        }

        private void Start()
        {
            arrowBody.material.EnableKeyword("_MainTex");
            // Runs after Awake has set `instance`, so the arrow starts hidden, unregistered and
            // out of view until Activate is called.
            Deactivate();
        }


        public static void SetPreventFromShowing(bool bPrevent_)
        {
            if (instance == null)
            {
                Debug.LogError("ChoosingTargetArrow::SetPreventFromShowing instance is null!");
                return;
            }

            instance._bPreventShowing = bPrevent_;
        }

        public static void Activate(Transform origin_, bool b_enableVisibility_)
        {
            if (instance == null)
            {
                Debug.LogError("ChoosingTargetArrow::Activate instance is null!");
                return;
            }

            // Only x and y come from the origin here; the arrow keeps its own z.
            instance.transform.position = new Vector3(origin_.position.x, origin_.position.y, instance.transform.position.z);
            instance._parent = origin_;
        
            DragCollider.SetZPosition(origin_.position.z);

            RWUpateFuncitons.RWStartUpdating(instance);
            instance._bEnabled = true;

            // On mobile the arrow starts hidden whatever the caller asks, and RWUpdate shows it
            // when a touch begins.
            if (RWUtils.IsMobile)
            {
                SetVisibility( false );
            }
            else
            {
                SetVisibility( b_enableVisibility_ );
            }
        }

        public static void SetVisibility(bool bVisible_)
        {
            if (instance == null)
            {
                Debug.LogError("ChoosingTargetArrow::SetVisibility instance is null!");
                return;
            }

            // Showing is blocked while prevented, but hiding still goes through, e.g.
            // SetVisibility(false) always turns off the head and body.
            if ( instance._bPreventShowing ) 
                if ( bVisible_ ) return;

            instance.arrowHead.SetActive( bVisible_ );
            instance.arrowBody.enabled = bVisible_;
        }

        public static void Deactivate()
        {
            if (instance == null)
            {
                Debug.LogError("ChoosingTargetArrow::Deactivate instance is null!");
                return;
            }

            SetVisibility(false);
       

            RWUpateFuncitons.RWStopUpdating(instance);
            instance._bEnabled = false;

            // Parks the arrow at a fixed off-screen position so a stale arrow is not left where
            // the last target was chosen.
            instance.transform.position = Constants.OUT_OF_VIEW;
            DragCollider.Clear();
        }

        private void OnDestroy()
        {
            RWUpateFuncitons.RWStopUpdating(this);
        }



        public static bool Enabled
        {
            get
            {
                // Reports false when no instance exists instead of throwing.
                if (RWUtils.IsNull(instance, "172"))
                {
                    return false;
                }
                return instance._bEnabled;
            }
        }



        //--------------------UPDATE StUFF------------------------------------------
        public void RWUpdate() {

            // Only the first touch is read; Began shows the arrow, Ended hides it, and other
            // phases leave visibility as it is.
            if (RWUtils.IsMobile && Input.touches.Length > 0) {

                Touch RW_Touch = Input.GetTouch(0);
                TouchPhase m_touchPhase = RW_Touch.phase;

                switch (m_touchPhase)
                {
                    case TouchPhase.Began:
                        SetVisibility(true);
                        break;
                    case TouchPhase.Ended:
                        SetVisibility(false);
                        break;
                }


            } 


            // Copies the origin's full position, including z, so the arrow tracks the origin even
            // if it moves after Activate.
            transform.position = _parent.position;


            Vector3 mousePosition;

            mousePosition = Input.mousePosition;

                    // Intersects the camera ray through the pointer with the plane at the arrow's
                    // current z, so the head stays in the arrow's depth layer.
                    newPosition = GetWorldPositionOnPlane(mousePosition, transform.position.z);
                target_ = new Vector3(newPosition.x, newPosition.y, transform.position.z);


            var heading = target_ - transform.position;
            // Heading angle in degrees about the z axis, e.g. heading (1, 1) gives 45 and (-1, 0)
            // gives 180.
            float angle = Mathf.Atan2(heading.y, heading.x) * Mathf.Rad2Deg;
            arrowContainer.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
            distance = Vector3.Distance(arrowContainer.transform.position, target_);

            // Three tiers by distance: under 0.5 the body collapses to zero width, under 1.7 it
            // uses the reduced factor, and from 1.7 on it uses the full factor. For example,
            // distance 1.0 gives scale x ≈ 0.125, and distance 3 gives 3 × 0.187 = 0.561.
            float _myVariableDistanceMultiplier = distanceMultiplier;
            if (distance < 0.5f)
            {
                _myVariableDistanceMultiplier = 0.0f; 
            }
            else
            {
                if (distance < 1.7f)
                {
                    _myVariableDistanceMultiplier = distanceMultiplier / distanceMultiplierDenominator;
                }
                else
                {
                    _myVariableDistanceMultiplier = distanceMultiplier;
                }
            }

            arrowContainer.transform.localScale = new Vector3(distance * _myVariableDistanceMultiplier, 1, 1);
            // The head sits exactly on the projected pointer and keeps its own z.
            arrowHead.transform.position = new Vector3(newPosition.x, newPosition.y, arrowHead.transform.position.z);
            arrowHead.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));

            var isTargetingCardObject = isTargetingCard(Input.mousePosition);

            arrowBody.material.SetTextureScale("_MainTex", new Vector2(1, distance / arrowbodyStretchDenominator));
            // With the defaults, offset cycles from 0 to 2 over two seconds, and the y offset
            // -(offset - 1) / 3 sweeps from 1/3 to -1/3, so the body texture scrolls continuously.
            var offset = Mathf.Repeat(Time.time, arrowbodyEmissionLimit);
            arrowBody.material.SetTextureOffset("_MainTex", new Vector2(1, ((offset - arrowbodyEmissionStartPosition) * -1) / arrowbodyMoveSpeedDenominator));

        }

        /// <summary>
        /// Builds a ray from the main camera through the screen point, intersects it with a plane
        /// facing +z at depth z, and returns the hit point along the ray.
        /// </summary>
        public Vector3 GetWorldPositionOnPlane(Vector3 screenPosition, float z)
        {
            Ray ray = Camera.main.ScreenPointToRay(screenPosition);
            Plane xy = new Plane(Vector3.forward, new Vector3(0, 0, z));
            float distance;
            xy.Raycast(ray, out distance);
            return ray.GetPoint(distance); 
        }

        /// <summary>
        /// Returns true only when the hovered UI object carries a GameCard whose GetCanBeClicked is
        /// true; no hover or no card gives false.
        /// </summary>
        public bool isTargetingCard(Vector3 screenPosition)
        {
            var hoveredObject = UICamera.hoveredObject;


            if (hoveredObject != null)
            {
                var Card = hoveredObject.GetComponent<GameCard>();


                if (Card != null && Card.GetCanBeClicked())
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            return false;

        }
    }
}
