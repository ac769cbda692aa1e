/*
 * Shows or hides the end-game ward display by playing the "MedalsShow" or "MedalsHide" clip on its
 * own Animation, and exposes its three WardController references, which are assigned in the scene.
 */
using UnityEngine;

namespace Game
{
  public class EndGameResultsWards : MonoBehaviour
  {

    public WardController Ward1 {
      get {
        return _ward1;
      }
    }
    public WardController Ward2 {
      get {
        return _ward2;
      }
    }
    public WardController Ward3 {
      get {
        return _ward3;
      }
    }

    void Awake()
    {
      _animation = this.GetComponent<Animation>();
    }

    public void Show(bool bShow_)
    {
      if (bShow_)
      {
        // show
        this.gameObject.SetActive(true);

        // play
        if (RWUtils.IsValid(_animation, "28 _animation") == true)
        {
          _animation.Play("MedalsShow");
        }
      }
      else
      {
        // hide
        if (RWUtils.IsValid(_animation, "35 _animation") == true)
        {
          // On hide, deactivation is passed to RWUtils.Play as the callback for the hide clip
          // instead of happening at once. The object is switched off directly only when there is
          // no valid Animation.
          RWUtils.Play(_animation, "MedalsHide", () =>
          {
            gameObject.SetActive(false);
          });
        }
        else
        {
          this.gameObject.SetActive(false);
        }
      }
    }

    #region VARIABLES PRIVATE

    private Animation _animation = null;

    [SerializeField]
    private WardController _ward1;

    [SerializeField]
    private WardController _ward2;

    [SerializeField]
    private WardController _ward3;

    #endregion VARIABLES PRIVATE

  }

}
