/*
 * Drives NGUI-based UI in automated tests without real input. Extension methods on IRWAutoTester
 * cast the tester to its MonoBehaviour, check whether it can be reached, then send Unity
 * SendMessage calls such as OnClick, OnDrag and OnScroll to it. Reachability is tested by writing
 * a fake pointer position into UICamera.RWAutoTesterMousePosition and comparing
 * UICamera.hoveredObject with the target's BoxCollider object, so a widget covered by another
 * collider reports false. Success callbacks run only after a click was sent.
 */
using UnityEngine;

public static class RWAutoTesterUtils
{
	public static void ClickMe (this IRWAutoTester this_ , System.Action onSuccess_=null)
	{
		// The click and onSuccess_ are skipped when there is no BoxCollider, or when another
		// collider is what NGUI reports at the placed pointer.
		if (this_.CanBeClicked ())
		{
			SimulateClick (this_.GetMB ());
            RWUtils.Run(onSuccess_);
        }
	}

    public static void ClickMeAsBackgroundCollider (this IRWAutoTester this_, System.Action onSuccess_ = null)
    {
        MonoBehaviour mb = this_.GetMB();
        TryClickOnBackClickCollider(mb.gameObject, onSuccess_);
    }


    public static void ScrollMe (this IRWAutoTester this_ , float delta_)
	{
		if (this_ .CanBeClicked ())
		{
			SimulateScroll (this_.GetMB (), delta_);
		}
	}

	public static bool CanBeClicked (this IRWAutoTester this_ )
	{
        MonoBehaviour mb = this_.GetMB();
        return CanClickOn (mb.gameObject);
    }

	public static MonoBehaviour GetMB (this IRWAutoTester this_)
	{
		// The as-cast yields null when the implementing object is not a MonoBehaviour.
		return this_ as MonoBehaviour;
	}

	public static void DragMe (this IRWAutoTester this_ , Vector2 delta_)
	{
        // Unlike ClickMe and ScrollMe, dragging sends OnDrag without the hover check.
        SimulateDrag(this_.GetMB(), delta_);
	}
	
	public static bool TryClickOn (GameObject gameObject_)
	{
		if (CanClickOn (gameObject_))
		{
			SimulateClick (gameObject_);
			return true;
		}
		return false;
    }

    public static void TryClickOnBackClickCollider(GameObject gameObject_, System.Action onSuccess_=null)
    {
        if (CanClickOnBackClickCollider(gameObject_))
        {
            SimulateClick(gameObject_);
            RWUtils.Run(onSuccess_);
        }
    }

    public static bool CanClickOn (GameObject gameObject_)
	{
		BoxCollider collider = gameObject_.GetComponent<BoxCollider>();
		if (!collider)
		{
			return false;
		}

		// Projects the transform position through Camera.main, so the test point is the object's
		// pivot on screen, not the centre of its bounds.
		PlaceMouseOver (collider);

		bool canBe = (UICamera.hoveredObject == collider.gameObject);
		return canBe;
    }

	public static void PlaceMouseOver (Collider collider_)
	{
		UICamera.RWAutoTesterMousePosition = Camera.main.WorldToScreenPoint (collider_.transform.position);
    }

    public static bool CanClickOnBackClickCollider (GameObject gameObject_)
    {
        if (!gameObject_)
        {
            return false;
        }
        BoxCollider collider = gameObject_.GetComponent<BoxCollider>();
        if (!collider)
        {
            return false;
        }

        // Screen point (1,1) is one pixel from the bottom-left corner in Unity screen coordinates,
        // so the object counts as clickable only if NGUI reports its collider there, as it would
        // for a full-screen background.
        UICamera.RWAutoTesterMousePosition = new Vector2(1, 1);

        bool canBe = (UICamera.hoveredObject == collider.gameObject);
        return canBe;
    }

    public static void SimulateClick (MonoBehaviour mb_)
	{
		// SendMessage reaches every component on the GameObject that defines OnClick, not just
		// mb_.
		mb_.SendMessage("OnClick");
	}

    public static void SimulateDrag(MonoBehaviour mb_, Vector2 delta_)
    {
        mb_.SendMessage("OnDrag", delta_);
    }

    public static void SimulateClick (GameObject gameObject_)
	{
		gameObject_.SendMessage("OnClick");
	}

	public static void SimulateScroll <T>( T t_ , float delta_ ) where T : MonoBehaviour
	{
		t_ .SendMessage("OnScroll", delta_ );
	}
	
}
