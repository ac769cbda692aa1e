/*
 * Draws one targeting arrow from an origin transform to the pointer. Activate places it at the
 * origin's x and y, registers it with the update loop and sets its visibility. While it is
 * registered, RWUpdate follows the parent, projects the pointer onto the arrow's z plane, then
 * aims and stretches the body toward that point, puts the head there and scrolls the body texture.
 * Deactivate hides it, unregisters it, parks it at Constants.OUT_OF_VIEW and clears DragCollider.
 * Every static entry point works on the single instance set in Awake. _bPreventShowing blocks only
 * requests to show.
 */
using UnityEngine;

namespace ZalteNia
{
public class ChoosingTargetArrow : MonoBehaviour, IRWUpdate
{
	#region Unity

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
		arrowBody.material.EnableKeyword("_MainTex");

		// Starts hidden and parked until some caller invokes Activate.
		Deactivate();
	}

	#endregion




	#region Set

	public static void SetPreventFromShowing(bool bPrevent_)
	{
		if (instance == null)
		{
			Debug.LogError("ChoosingTargetArrow::SetPreventFromShowing instance is null!");
			return;
		}

		instance._bPreventShowing = bPrevent_;
	}

	public static void Activate(Transform origin_, bool bEnableVisibility_)
	{
		if (instance == null)
		{
			Debug.LogError("ChoosingTargetArrow::Activate instance is null!");
			return;
		}


		// Takes only x and y from the origin and keeps the arrow's own z; the origin's z goes to
		// DragCollider instead.
		instance.transform.position = new Vector3(origin_.position.x, origin_.position.y, instance.transform.position.z);
		instance._parent = origin_;
		DragCollider.SetZPosition(origin_.position.z);
		RWUpateFuncitons.RWStartUpdating(instance);
		instance._bEnabled = true;

		// On mobile or in BNetworkAutomaticDebuggingMode the arrow always starts hidden. On
		// mobile, RWUpdate then shows it when a touch begins and hides it when the touch ends.
		if (RWUtils.IsMobile || GamePlaySettingsManager.BNetworkAutomaticDebuggingMode)
		{
			SetVisibility(false);
		}
		else
		{
			SetVisibility(bEnableVisibility_);
		}
	}

	public static void SetVisibility(bool bVisible_)
	{
		if (instance == null)
		{
			Debug.LogError("ChoosingTargetArrow::SetVisibility instance is null!");
			return;
		}
		
		// Hiding always goes through, so the flag can suppress the arrow without trapping it on
		// screen.
		if (instance._bPreventShowing)
		{
			if (bVisible_)
			{
				return;
			}
		}

		instance.arrowHead.SetActive(bVisible_);
		instance.arrowBody.enabled = bVisible_;
	}

	public static void Deactivate()
	{
		if (RWUtils.IsNull<ChoosingTargetArrow>(instance))
		{
			return;
		}

		SetVisibility(false);
		RWUpateFuncitons.RWStopUpdating(instance);
		instance._bEnabled = false;
		instance.transform.position = Constants.OUT_OF_VIEW;
		DragCollider.Clear();
	}

	private void OnDestroy()
	{
		RWUpateFuncitons.RWStopUpdating(this);
	}

	#endregion

	#region IRWUpdate

	public bool IsUpdating { get; set; }

	public void RWUpdate()
	{
		if (RWUtils.IsMobile)
		{
			if (Input.touches.Length > 0)
			{
				Touch touchZero = Input.GetTouch(0);
				TouchPhase touchZeroPhase = touchZero.phase;

				if (touchZeroPhase == TouchPhase.Ended)
				{
					SetVisibility(false);
				}
				else if (touchZeroPhase == TouchPhase.Began)
				{
					SetVisibility(true);
				}
			}
		}

		// Relies on _parent having been set by Activate, which is the only place that starts
		// updates.
		transform.position = _parent.position;

		Vector3 mousePosition = Input.mousePosition;
		// Projects the pointer onto the plane at the arrow's current z, so head and body stay at
		// the same depth as the origin.
		Vector3 mouseScreenPosition = GetWorldPositionOnPlane(mousePosition, transform.position.z);

		target_ = new Vector3(mouseScreenPosition.x, mouseScreenPosition.y, transform.position.z);

		Vector3 diff = target_ - transform.position;
		// Heading in degrees: for example, diff (1, 1) gives 45 and diff (-1, 0) gives 180.
		var atan2 = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
		arrowContainer.transform.rotation = Quaternion.Euler(new Vector3(0, 0, atan2));

		distance = Vector3.Distance(arrowContainer.transform.position, target_);

		// Below a distance of 0.5 the body collapses to zero length. Between 0.5 and 1.7 the
		// multiplier is divided, by default 0.187 / 1.5 ≈ 0.125. Beyond 1.7 the full value
		// applies, so a distance of 3 gives an x scale of 3 * 0.187 = 0.561.
		float distanceMultiplierResult = distanceMultiplier;
		if (distance < 0.5f)
		{
			distanceMultiplierResult = 0f;
		}
		else if (distance < 1.7f)
		{
			distanceMultiplierResult = distanceMultiplier / distanceMultiplierDenominator;
		}
		else
		{
			distanceMultiplierResult = distanceMultiplier;
		}

		arrowContainer.transform.localScale = new Vector3(distance * distanceMultiplierResult, 1, 1);

		// Position and rotation of the arrow head
		arrowHead.transform.position = new Vector3(mouseScreenPosition.x, mouseScreenPosition.y, arrowHead.transform.position.z);
		arrowHead.transform.rotation = Quaternion.Euler(new Vector3(0, 0, atan2));

		isTargetingCard(Input.mousePosition);

		// Update arrow's body's texture offset and scale
		arrowBody.material.SetTextureScale("_MainTex", new Vector2(1, distance / arrowbodyStretchDenominator));
		// With the defaults, t cycles through 0..2, so the offset goes from 1/3 down to -1/3 and
		// repeats, which scrolls the body texture.
		float t = Mathf.Repeat(Time.time, arrowbodyEmissionLimit);
		arrowBody.material.SetTextureOffset("_MainTex", new Vector2(1, (t - arrowbodyEmissionStartPosition) * -1.0f / arrowbodyMoveSpeedDenominator));
	}

	#endregion not own

	#region Own

	public Vector3 GetWorldPositionOnPlane(Vector3 screenPosition, float z)
	{
		// Depends on Camera.main being the camera that renders the arrow.
		Ray ray = Camera.main.ScreenPointToRay(screenPosition);
		Plane xy = new Plane(Vector3.forward, new Vector3(0, 0, z));
		float distance;

		xy.Raycast(ray, out distance);
		return ray.GetPoint(distance);
	}

	/// <summary>
	/// Returns true only when the hovered UI object has a GameCard that reports it can be clicked.
	/// </summary>
	public bool isTargetingCard(Vector3 screenPosition)
	{
		GameObject GO = UICamera.hoveredObject;

		if (GO != null)
		{
			GameCard card = GO.GetComponent<GameCard>() as GameCard;

			if (card != null)
			{
				if (card.GetCanBeClicked())
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}
		else
		{
			return false;
		}
	}
	#endregion



	/// <summary>
	/// Set in Awake, so if several arrows exist the last one to awake wins.
	/// </summary>
	public static ChoosingTargetArrow instance;



	[SerializeField]
	private float distance = 1f;
	[SerializeField]
	private float distanceMultiplier = 0.187f;
	[SerializeField]
	private float distanceMultiplierDenominator = 1.5f;
	[SerializeField]
	private float arrowbodyStretchDenominator = 7f;
	[SerializeField]
	private float arrowbodyMoveSpeedDenominator = 3f;
	[SerializeField]
	private float arrowbodyEmissionLimit = 2f;
	[SerializeField]
	private float arrowbodyEmissionStartPosition = 1f;

	private Transform _meshTransform;
	private Transform _parent;

	private Vector3 target_;

	[SerializeField]
	private GameObject arrowContainer;
	[SerializeField]
	private MeshRenderer arrowBody;
	[SerializeField]
	private GameObject arrowHead;

	private bool _bEnabled;
	/// <summary>
	/// Reports false when no instance exists, instead of failing.
	/// </summary>
	public static bool Enabled { get { if (RWUtils.IsNull<ChoosingTargetArrow>(instance)) { return false; } return instance._bEnabled; } }

	private bool _bPreventShowing;
	private Vector3 newPosition;
}
}
